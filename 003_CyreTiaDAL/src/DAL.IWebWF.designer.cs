#pragma warning disable 1591

namespace CyreTia.DAL
{
	using System.Data.Linq;

	public class IWebWFDataContext : DataContext
	{
		
		private static global::System.Data.Linq.Mapping.MappingSource mappingSource = new global::System.Data.Linq.Mapping.AttributeMappingSource();
		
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
	}
}
#pragma warning restore 1591
