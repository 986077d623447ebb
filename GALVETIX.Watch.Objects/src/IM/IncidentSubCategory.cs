/*
 * Incident subcategories valued 0 to 9 in declaration order. The Security, Application and Radio
 * Systems line comments only group them visually, because no value carries its category. Extra
 * leading zeros in the binary literals change nothing.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;
using System;

namespace GALVETIX.Watch.Objects.IM
{
    [Flags]
    public enum IncidentSubCategory
    {
        [LocalizableDescription("Enum_IncidentSubCategory_Unknown", typeof(Resources))]
        Unknown = 0b0000,

        //Security
        [LocalizableDescription("Enum_IncidentSubCategory_FailedLogin", typeof(Resources))]
        FailedLogin = 0b00001,
        /// <summary>
        /// 0b000010 is 2, the same as 0b0010; its padding width differs from its neighbours' but
        /// its value does not.
        /// </summary>
        [LocalizableDescription("Enum_IncidentSubCategory_Accounts", typeof(Resources))]
        Accounts = 0b000010,

        //Application
        [LocalizableDescription("Enum_IncidentSubCategory_Database", typeof(Resources))]
        Database = 0b0011,
        [LocalizableDescription("Enum_IncidentSubCategory_Health", typeof(Resources))]
        Health = 0b0100,

        //Radio Systems
        [LocalizableDescription("Enum_IncidentSubCategory_Connection", typeof(Resources))]
        Connection = 0b0101,
        [LocalizableDescription("Enum_IncidentSubCategory_Usage", typeof(Resources))]
        Usage = 0b0110,

        /// <summary>
        /// Rdac at 7, Rcm at 8 and InputOutput at 9 continue the count after the Radio Systems
        /// group.
        /// </summary>
        [LocalizableDescription("Enum_IncidentSubCategory_Rdac", typeof(Resources))]
        Rdac = 0b0111,

        [LocalizableDescription("Enum_IncidentSubCategory_Rcm", typeof(Resources))]
        Rcm = 0b1000,

        [LocalizableDescription("Enum_IncidentSubCategory_InputOutput", typeof(Resources))]
        InputOutput = 0b1001
    }
}
