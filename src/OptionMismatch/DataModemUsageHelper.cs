/*
 * Decides whether a record uses one particular external data modem, based on the record's
 * connection type. Each public check passes that modem's key for the wired list and for the
 * wireless list to CheckDataModemUsage. CheckDataModemUsage reads
 * DataWideModemConnectionType_43350. It sends wired records to the single wired modem field and
 * wireless records to the rows of WirelessModemConfigurationList. A disabled or unrecognised
 * connection type gives false.
 */
using BL.Core.Interface;
using BL.Utility;
using static ASTRO.RadioFeatures.Consts;
using System.Linq;

namespace ASTRO.ModelTiering.Special.OptionMismatch
{
    internal class DataModemUsageHelper
    {
        //M3671298 VML, C00000016339
        // when data wide modem connection type is enabled,select data wide external data modem is Pritatro-VML
        public static bool CheckVMLUsage(IRecord record)
        {
            return CheckDataModemUsage(record, DataWideExternalDataModemType_42843_Lov.ID_PRITATROVML.Key, DataWideExternalDataModemType_43362_Lov.ID_VML.Key);
        }

        //M3671242 Sierra, C00000016342
        // when data wide modem connection type is enabled,select data wide external data modem is Airlink Sierra
        public static bool CheckSierraUsage(IRecord record)
        {
            return CheckDataModemUsage(record, DataWideExternalDataModemType_42843_Lov.ID_SIERRAWIRELESSAIRLINK.Key, DataWideExternalDataModemType_43362_Lov.ID_SIERRA.Key);
        }

        private static bool CheckDataModemUsage(IRecord record, string wiredValue, string wirelessValue)
        {
            IListField connectionType = record.GetField("DataWideModemConnectionType_43350") as IListField;
            // A record with no connection type field, or one that is not a list field, is checked
            // as wired.
            if (connectionType == null)
            {
                return CheckWiredUsage(record, wiredValue);
            }
            if (connectionType.Value == DataWideModemConnectionType_43350_Lov.ID_DISABLED.Key)
            {
                return false;
            }
            else
            {
                if (connectionType.Value == DataWideModemConnectionType_43350_Lov.ID_WIRED.Key)
                {
                    return CheckWiredUsage(record, wiredValue);
                }
                if (connectionType.Value == DataWideModemConnectionType_43350_Lov.ID_WIRELESS.Key)
                {
                    return CheckWirelessUsage(record, wirelessValue);
                }
                // Any connection value other than disabled, wired or wireless means the modem is
                // not in use.
                return false;
            }
           
        }

        private static bool CheckWiredUsage(IRecord record, string fieldValue)
        {
            IListField modemTypeField = record.GetField("DataWideExternalDataModemType_42843") as IListField;
            // A missing modem field, or one that is not a list field, counts as not in use.
            if (modemTypeField == null)
            {
                return false;
            }

            return modemTypeField.Value == fieldValue;
        }
        private static bool CheckWirelessUsage(IRecord record, string fieldValue)
        {

            // Returns true if any wireless row names the modem, and an empty list gives false. The
            // set must exist in SetsCollection, and Cast requires each row's field to be an
            // IListField.
            return record.SetsCollection["WirelessModemConfigurationList"].Children.Select(row => row.GetField("DataWideExternalDataModemType_43362")).Cast<IListField>()
                  .Any(field => field.Value == fieldValue);
        }
    }
}
