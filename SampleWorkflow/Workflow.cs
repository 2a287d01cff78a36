/*
 * Runs a password-checked status holder as a Windows Workflow sequential workflow, with its
 * activities wired in InitializeComponent. A StartWorkflow call creates the instance and returns
 * its id. If the caller's credentials pass, a loop then listens for ChangeStatus, GetStatus or
 * StopWorkflow calls. Each call binds its own UserName and Password into the shared fields, so
 * every handler checks the credentials of the call that just arrived. StopWorkflow ends the loop.
 * If the starting credentials fail, the empty else branch runs and the workflow completes.
 */
using System;
using System.Linq;
using System.Workflow.Activities;
using TelbeVio;
using CyreTia.DAL;

namespace SampleWorkflow
{
    /// <summary>
    /// Each method is matched to a web service input activity by MethodName, and its parameters are
    /// matched to bindings by name, so renaming a method or parameter here breaks that wiring.
    /// </summary>
    public interface ISampleRequest
    {
        Guid StartWorkflow(string UserName, string Password);
        bool ChangeStatus(string UserName, string Password, string NewStatus);
        string GetStatus(string UserName, string Password);
        void StopWorkflow(string UserName, string Password);
    }

    public sealed partial class Workflow : SequentialWorkflowActivity
    {
        //workflow instance variables
        public string Status = null;
        /// <summary>
        /// Receives NewStatus from ChangeStatus and is copied into Status only after authentication
        /// succeeds.
        /// </summary>
        public string TmpStatus = null;
        /// <summary>
        /// Bound as the return value of GetStatus.
        /// </summary>
        public string ReturnedStatus = null;
        /// <summary>
        /// These are overwritten by every incoming call, not kept from StartWorkflow.
        /// </summary>
        public string UserName;
        public string Password;
        public bool boolAuthendicated;
        public Guid WorkflowInstanceID = Guid.Empty;
        /// <summary>
        /// Set by a successful StopWorkflow call and read by the while loop's condition.
        /// </summary>
        public bool isTimeToStop = false;

        //constructor
        public Workflow()
        {
            //initialize components
            InitializeComponent();
        }

        /// <summary>
        /// Runs on SendingOutput, so the field is filled before the StartWorkflow reply is built;
        /// without it the caller would receive Guid.Empty.
        /// </summary>
        private void SetWorkflowInstanceId(object sender, EventArgs e)
        {
            //Populate glabal, WorkflowInstanceID
            WorkflowInstanceID = base.WorkflowInstanceId;
        }

        /// <summary>
        /// The loop repeats while this is true, so setting isTimeToStop ends it after the current
        /// listen branch.
        /// </summary>
        private void CheckIsTimeToStop(object sender, ConditionalEventArgs e)
        {
            //check global isTimeToStop
            e.Result = !isTimeToStop;
        }

        /// <summary>
        /// Chooses the if/else branch right after the start reply, using the credentials passed to
        /// StartWorkflow.
        /// </summary>
        private void CheckAuthentication(object sender, ConditionalEventArgs e)
        {
            e.Result = IsAuthenticated(UserName, Password);
        }

        private void SetisTimeToStop(object sender, EventArgs e)
        {
            //Authenticate user and stop workflow if passed
            if (IsAuthenticated(UserName, Password))
            {
                isTimeToStop = true;
            }
        }

        /// <summary>
        /// Runs just before the GetStatus reply is sent; failed credentials yield null.
        /// </summary>
        private void SetReturnedStatus(object sender, EventArgs e)
        {
            //Authenticate user and return workflow Status if passed
            ReturnedStatus = IsAuthenticated(UserName, Password) ? Status : null;
        }

        private void SetStatus(object sender, EventArgs e)
        {
            //Authenticate user and set workflow Status to TmpStatus if passed
            if (IsAuthenticated(UserName, Password))
            {
                Status = TmpStatus;
            }
        }

        /// <summary>
        /// Returns true only for an existing, active user whose password matches; every other path
        /// logs and returns false, and a wrong password also updates the stored failure count.
        /// </summary>
        private bool IsAuthenticated(string TmpUserName, string TmpPassword)
        {
            bool boolCorrectCredentials = false;
            try
            {
                //Data Context
                IWebWFDataContext db = new IWebWFDataContext();

                //Get Max Login Attempts
                int MaxLoginAttempts = Convert.ToInt32((from x in db.IWebWFSettings where x.Setting == "MaxLoginAttempts" select x).FirstOrDefault().SettingValue);

                var q = from WFUser in db.IWebWFUsers where WFUser.UserName == TmpUserName select WFUser;
                IWebWFUser user = q.FirstOrDefault();
                if (user != null)
                {
                    // On a match with an active account, the failure count resets to zero.
                    if (user.Password == TmpPassword)
                    {
                        if (user.Active == false)
                        {
                            ApplicationLog.AddToLog(user.UserName, "Login attempt to SampleWorkflow. Account Not Active");
                        }
                        else if (user.Active == true)
                        {
                            //password matches, set failed logins to zero 
                            user.LoginFailures = 0;
                            db.SubmitChanges();
                            boolCorrectCredentials = true;
                        }
                    }
                    else
                    {
                        //password does NOT match
                        user.LoginFailures++;

                        // With MaxLoginAttempts 3 and 1 prior failure, a wrong password makes it 2
                        // and logs 1 more attempt; the next wrong one makes it 3, which
                        // deactivates the account.
                        if (user.LoginFailures >= MaxLoginAttempts)
                        {
                            //account locked
                            user.Active = false;
                            ApplicationLog.AddToLog(user.UserName, "Login attempt to SampleWorkflow. Account has been locked out because of too many invalid login attempts");
                        }
                        else
                        {
                            //login failure
                            ApplicationLog.AddToLog(user.UserName, string.Format("Login attempt to SampleWorkflow. The password entered is incorrect. Account has {0} more attempts", (MaxLoginAttempts - user.LoginFailures).ToString()));
                        }
                        // Saves the new failure count and any deactivation together.
                        db.SubmitChanges();
                    }
                }
                else
                {
                    ApplicationLog.AddToLog(TmpUserName, "Login attempt to SampleWorkflow. Bad Username");
                }

                if (!boolCorrectCredentials)
                {
                    // Thrown only to be caught below and logged, so callers never see the
                    // exception and get false instead.
                    throw new UnauthorizedAccessException("Authorization failed. " );
                }

            }
            catch (UnauthorizedAccessException ex)
            {
                ApplicationLog.AddToLog(exception: ex);
            }

            return boolCorrectCredentials;
        }
    }
}
