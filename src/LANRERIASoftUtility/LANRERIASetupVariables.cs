using System;
using System.Collections.Generic;
using LANRERIASoftUtility.Model;

namespace LANRERIASoftUtility.Model
{
    /// <summary>
    /// A period between two dates, both included
    /// </summary>
    public class LANRERIAPeriod
    {
        /// <summary>
        /// Creates a period
        /// </summary>
        public LANRERIAPeriod(DateTime fromDate, DateTime toDate)
        {
            FromDate = fromDate;
            ToDate = toDate;
        }

        /// <summary>
        /// The first date of the period
        /// </summary>
        public DateTime FromDate { get; set; }

        /// <summary>
        /// The last date of the period
        /// </summary>
        public DateTime ToDate { get; set; }
    }
}

namespace LANRERIASoftUtility
{
    /// <summary>
    /// The settings of the signed-in user and company that the controls check against. The program
    /// fills them; the defaults leave every period open and the server date at today.
    /// </summary>
    public class LANRERIASetupVariables
    {
        #region Constructor

        /// <summary>
        /// Creates the settings with open periods
        /// </summary>
        public LANRERIASetupVariables()
        {
            ServerDate = DateTime.Today;
            AcctPeriod = new LANRERIAPeriod(DateTime.MinValue, DateTime.MaxValue);
            BookPeriod = new LANRERIAPeriod(DateTime.MinValue, DateTime.MaxValue);
            PermissionPeriod = new LANRERIAPeriod(DateTime.MinValue, DateTime.MaxValue);
            ListLockPeriod = new List<LANRERIAPeriod>();
            AllowBackDate = 36500;
            AllowPostDate = 36500;
            UserHaveRighttoChangeLabelCaption = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The date of the server
        /// </summary>
        public DateTime ServerDate { get; set; }

        /// <summary>
        /// The accounting period
        /// </summary>
        public LANRERIAPeriod AcctPeriod { get; set; }

        /// <summary>
        /// The book period
        /// </summary>
        public LANRERIAPeriod BookPeriod { get; set; }

        /// <summary>
        /// The period the user may enter dates in
        /// </summary>
        public LANRERIAPeriod PermissionPeriod { get; set; }

        /// <summary>
        /// The locked periods, no date may fall in one
        /// </summary>
        public List<LANRERIAPeriod> ListLockPeriod { get; set; }

        /// <summary>
        /// How many days before the server date a date may be
        /// </summary>
        public int AllowBackDate { get; set; }

        /// <summary>
        /// How many days after the server date a date may be
        /// </summary>
        public int AllowPostDate { get; set; }

        /// <summary>
        /// Whether the user may change the caption of a label
        /// </summary>
        public bool UserHaveRighttoChangeLabelCaption { get; set; }

        #endregion
    }
}
