#pragma warning disable 1591

namespace CyreTia.DAL
{
	using System.Data.Linq;

	public class IWebWFDataContext : DataContext
	{
		
		private static global::System.Data.Linq.Mapping.MappingSource mappingSource = new global::System.Data.Linq.Mapping.AttributeMappingSource();
		
		public IWebWFDataContext() : 
				base(CreateConnection(global::System.Configuration.ConfigurationManager.ConnectionStrings["IWebWFConnectionString"]), mappingSource)
		{
		}
		
		public IWebWFDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public IWebWFDataContext(global::System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		public IWebWFDataContext(string connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public IWebWFDataContext(global::System.Data.IDbConnection connection, global::System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		private static global::System.Data.Common.DbConnection CreateConnection(global::System.Configuration.ConnectionStringSettings settings)
		{
			global::System.Data.Common.DbConnection connection = global::System.Data.Common.DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
			connection.ConnectionString = settings.ConnectionString;
			return connection;
		}
		
		public Table<IWebWFSetting> IWebWFSettings
		{
			get
			{
				return this.GetTable<IWebWFSetting>();
			}
		}
		
		public Table<IWebWFUser> IWebWFUsers
		{
			get
			{
				return this.GetTable<IWebWFUser>();
			}
		}
		
		public Table<Version> Versions
		{
			get
			{
				return this.GetTable<Version>();
			}
		}
		
		public Table<IWebWFLog> IWebWFLogs
		{
			get
			{
				return this.GetTable<IWebWFLog>();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="IWebWFSettings")]
	public partial class IWebWFSetting
	{
		
		private string _Setting;
		
		private string _SettingValue;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Setting", DbType="NVarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Setting
		{
			get
			{
				return this._Setting;
			}
			set
			{
				this._Setting = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SettingValue", DbType="NVarChar(255)")]
		public string SettingValue
		{
			get
			{
				return this._SettingValue;
			}
			set
			{
				this._SettingValue = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="IWebWFUsers")]
	public partial class IWebWFUser
	{
		
		private int _UserID;
		
		private string _UserName;
		
		private string _Password;
		
		private bool _Active;
		
		private int _LoginFailures;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserID", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int UserID
		{
			get
			{
				return this._UserID;
			}
			set
			{
				this._UserID = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				this._UserName = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Password", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Password
		{
			get
			{
				return this._Password;
			}
			set
			{
				this._Password = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Active", DbType="Bit NOT NULL")]
		public bool Active
		{
			get
			{
				return this._Active;
			}
			set
			{
				this._Active = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoginFailures", DbType="Int NOT NULL")]
		public int LoginFailures
		{
			get
			{
				return this._LoginFailures;
			}
			set
			{
				this._LoginFailures = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Versions")]
	public partial class Version
	{
		
		private string _VersionNumber;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VersionNumber", DbType="NVarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string VersionNumber
		{
			get
			{
				return this._VersionNumber;
			}
			set
			{
				this._VersionNumber = value;
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="IWebWFLogs")]
	public partial class IWebWFLog
	{
		
		private int _LogID;
		
		private global::System.DateTime _LogDate;
		
		private string _UserName;
		
		private string _LogDescription;
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogID", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int LogID
		{
			get
			{
				return this._LogID;
			}
			set
			{
				this._LogID = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogDate", DbType="DateTime NOT NULL")]
		public global::System.DateTime LogDate
		{
			get
			{
				return this._LogDate;
			}
			set
			{
				this._LogDate = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(50)")]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				this._UserName = value;
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogDescription", DbType="NVarChar(MAX)")]
		public string LogDescription
		{
			get
			{
				return this._LogDescription;
			}
			set
			{
				this._LogDescription = value;
			}
		}
	}
}
#pragma warning restore 1591
