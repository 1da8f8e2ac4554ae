/*
 * Holds per-record checks. Each check decides whether a configuration record uses a feature tied
 * to an option, and reports each hit through a MessageRepository. A caller sets the record and
 * option ID with SetCurRecord and SetCurOptionID, then calls a check and passes the object whose
 * state it should read. The check reads that object's _curRecord and _curOptionID, but sends its
 * messages to the repository of the object it is called on. Most field reads go through
 * GetFieldWithChecking, which throws for MVO-dynamic fields in some document states. Most checks
 * stop at the first offending field, send one message naming that field with a hint string, and
 * return true; false means nothing offending was found.
 */
using System;
using System.Globalization;
using System.Linq;
using BL.Constructor.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Constructor.Service;
using ASTRO.ModelTiering.Special.Constraints;
using RFConsts = ASTRO.RadioFeatures.Consts;
using BL.Core.Interface;

namespace ASTRO.ModelTiering.Special
{
    /// <summary>
    /// The instance state is only the current record, the current option ID and the message
    /// repository. Every check is an internal method that returns bool and takes a
    /// FeatureSetConstraints argument. The state it reads comes from that argument.
    /// </summary>
    public class FeatureSetConstraints
    {
        /// <summary>
        /// The record every check inspects, read through the instance argument rather than through
        /// this. Nothing checks it for null. Most checks pass it straight to GetFieldWithChecking
        /// or GetRecSetByAbsOrRelPath, so it must be set before any check runs.
        /// </summary>
        private IRecord _curRecord;
        /// <summary>
        /// Passed as the second argument of every mismatch message, so each message is tied to the
        /// option being checked. A null or stale value is forwarded as it is, because nothing here
        /// validates it.
        /// </summary>
        private string _curOptionID;
        private const bool DEFVALUE = true;
        /// <summary>
        /// Created once with the object and exposed read-only through MsgRepository. The field is
        /// never reassigned, so callers always read the messages from the same repository the
        /// checks write to.
        /// </summary>
        private MessageRepository _msgRepository = new MessageRepository();
        public MessageRepository MsgRepository {
            get {
                return _msgRepository;
            }
        }
                
        /// <summary>
        /// Stores the record with no validation. A null here surfaces only later, when a check
        /// reads a field or rec set from it.
        /// </summary>
        public void SetCurRecord(IRecord record) {
            _curRecord = record;
        }

        /// <summary>
        /// Stored as given. Later checks copy it into each message they send, so it should be set
        /// together with the record before the checks run.
        /// </summary>
        public void SetCurOptionID(string optionID) {
            _curOptionID = optionID;
        }

        [MustHaveSets(RadioName.ASTROConvPersonality)]
        internal bool IsDigitalIMBEUsedInCpg(FeatureSetConstraints instance)
        {
            IListField field = GetFieldWithChecking(instance._curRecord, RFConsts.CnvPerRxOptionsRxVoiceSignalType_A9044) as IListField;
            if (field != null && field.Value!=RFConsts.CnvPerRxOptionsRxVoiceSignalType_A9044_Lov.ID_NONASTRO.Key)
            {
                _msgRepository.SendOptionMismatchMessage(field, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_TIP, "ID_NONASTRO"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ASTRO25TrunkingPersonality)]
        internal bool IsDigitalIMBEUsedInCpg_1(FeatureSetConstraints instance)
        {
            // Reports unconditionally and always returns true. The message targets the whole
            // record, not a field. Its hint asks for every record of the record's own rec set to
            // be deleted, and names that set through RecSet.Name.
            _msgRepository.SendOptionMismatchMessage(instance._curRecord, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DELETE_ALL_RECORDS_TIP, instance._curRecord.RecSet.Name));
            return true;
        }

        [MustHaveSets(RadioName.CommonTypeIIFixedNetworkEquipment)]
        internal bool IsDigitalIMBEUsedInCpg_2(FeatureSetConstraints instance)
        {
            // Walks the talkgroup rows under the current record. The first row whose transmit
            // voice signal type equals ID_DIGITAL ends the scan with one message, so later rows
            // are not examined. An empty rec set gives false.
            foreach (IRecord typeIIFNETalkgroup in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.CommonTypeIIFNETalkgroup))
            {
                IListField trkPerTalkgroupTxVoiceSignalTypeField = GetFieldWithChecking(typeIIFNETalkgroup, RFConsts.TrkPerTalkgroupTxVoiceSignalType_A9575) as IListField;
                if (trkPerTalkgroupTxVoiceSignalTypeField != null && trkPerTalkgroupTxVoiceSignalTypeField.Value == RFConsts.TrkPerTalkgroupTxVoiceSignalType_A9575_Lov.ID_DIGITAL.Key)
                {
                    _msgRepository.SendOptionMismatchMessage(trkPerTalkgroupTxVoiceSignalTypeField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_TIP, "ID_ANALOG"));
                    return true;
                }
            }
            return false;
        }

        [MustHaveSets(RadioName.ConventionalSystem)]
        internal bool IsDataUsedInCpg(FeatureSetConstraints instance)
        {
            // A reference field counts as used only when its value passes
            // IsUnqiueRecordIdentifier. A missing or non-reference field gives false.
            IRefField cpgDataField = GetFieldWithChecking(instance._curRecord, RFConsts.CnvSysGeneralDataProfileSelection_A13266) as IRefField;
            if (cpgDataField != null && cpgDataField.Value.IsUnqiueRecordIdentifier())
            {
                // Same test as IsDataUsedInCpg_1, but this one formats its hint with
                // SET_FIELD_VALUE_OR_INAPPLICABLE_TIP. The trunking variant uses
                // GENERAL_FIELD_VALUE_TIP with the same ID_DATADISABLED argument.
                _msgRepository.SendOptionMismatchMessage(cpgDataField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_FIELD_VALUE_OR_INAPPLICABLE_TIP, "ID_DATADISABLED"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ASTRO25TrunkingSystem)]
        internal bool IsDataUsedInCpg_1(FeatureSetConstraints instance)
        {
            IRefField dataField = GetFieldWithChecking(instance._curRecord, RFConsts.TrkSysGeneralDataProfileSelection_A19449) as IRefField;
            if (dataField != null && dataField.Value.IsUnqiueRecordIdentifier())
            {
                _msgRepository.SendOptionMismatchMessage(dataField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.GENERAL_FIELD_VALUE_TIP, "ID_DATADISABLED"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ASTROConvPersonality)]
        internal bool IsOneTouchUsedInCpg(FeatureSetConstraints instance)
        {
            // Each one-touch row is tested in order. Any value other than ID_DISABLED counts as
            // used, so only the disabled key is accepted. The first offending row is reported and
            // the loop stops.
            foreach (IRecord oneTouchSetting in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.ConventionalOneTouch)) {                
                IListField cnvPerOneTouchFeature_A19662 = GetFieldWithChecking(oneTouchSetting, RFConsts.CnvPerOneTouchFeature_A19662) as IListField;
                if (cnvPerOneTouchFeature_A19662 != null && cnvPerOneTouchFeature_A19662.Value != RFConsts.CnvPerOneTouchFeature_A19662_Lov.ID_DISABLED.Key) {
                    _msgRepository.SendOptionMismatchMessage(cnvPerOneTouchFeature_A19662, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_TIP, "ID_DISABLED"));
                    return true;
                }
            }
            return false;
        }

        [MustHaveSets(RadioName.ASTRO25TrunkingSystem)]
        internal bool IsOneTouchUsedInCpg_1(FeatureSetConstraints instance)
        {
            // Same shape as IsOneTouchUsedInCpg, but over the trunking one-touch rows and the
            // trunking feature field. The comparison key is taken from the list that the condition
            // itself names.
            foreach (IRecord oneTouchSetting in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.ASTRO25TrunkingOneTouch)) {
                IListField trkSysOneTouchFeature_A8614 = GetFieldWithChecking(oneTouchSetting, RFConsts.TrkSysOneTouchFeature_A8614) as IListField;
                if (trkSysOneTouchFeature_A8614 != null && trkSysOneTouchFeature_A8614.Value != RFConsts.CnvPerOneTouchFeature_A19662_Lov.ID_DISABLED.Key) {
                    _msgRepository.SendOptionMismatchMessage(trkSysOneTouchFeature_A8614, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_TIP, "ID_DISABLED"));
                    return true;
                }
            }
            return false;
        }

        [MustHaveSets(RadioName.CommonTypeIITrunkingSystem)]
        internal bool IsOneTouchUsedInCpg_2(FeatureSetConstraints instance) {
            // Repeats the trunking one-touch check over a different child rec set. Only the path
            // changes, while the field and comparison key stay the same.
            foreach (IRecord oneTouchSetting in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.CommonTypeIITrunkingOneTouch)) {
                IListField trkSysOneTouchFeature_A8614 = GetFieldWithChecking(oneTouchSetting, RFConsts.TrkSysOneTouchFeature_A8614) as IListField;
                if (trkSysOneTouchFeature_A8614 != null && trkSysOneTouchFeature_A8614.Value != RFConsts.CnvPerOneTouchFeature_A19662_Lov.ID_DISABLED.Key) {
                    _msgRepository.SendOptionMismatchMessage(trkSysOneTouchFeature_A8614, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_TIP, "ID_DISABLED"));
                    return true;
                }
            }
            return false;
        }

        [MustHaveSets(RadioName.PortableControl)]
        internal bool IsOneTouchUsedInCpg_3(FeatureSetConstraints instance)
        {
            // Scans the portable button rows first and the accessory button rows second, so a
            // portable button hit is always the one reported. Each list matches any of the four
            // one-touch values.
            foreach (IRecord portableButtonSetting in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.PortableButton)) {
                IListField buttonFeatureField = GetFieldWithChecking(portableButtonSetting, RFConsts.BtnGeneralConventionalFeature_A19544) as IListField;
                if (buttonFeatureField != null && (buttonFeatureField.Value == RFConsts.BtnGeneralConventionalFeature_A19544_Lov.ID_ONETOUCH1.Key || buttonFeatureField.Value == RFConsts.BtnGeneralConventionalFeature_A19544_Lov.ID_ONETOUCH2.Key || buttonFeatureField.Value == RFConsts.BtnGeneralConventionalFeature_A19544_Lov.ID_ONETOUCH3.Key || buttonFeatureField.Value == RFConsts.BtnGeneralConventionalFeature_A19544_Lov.ID_ONETOUCH4.Key)) {
                    // The inner Format joins the four names into
                    // "ID_ONETOUCH1,ID_ONETOUCH2,ID_ONETOUCH3,ID_ONETOUCH4". That whole string
                    // then fills the single placeholder of DROPDOWNLIST_FIELD_VALUE_NOT_TIP.
                    _msgRepository.SendOptionMismatchMessage(buttonFeatureField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", "ID_ONETOUCH1", "ID_ONETOUCH2", "ID_ONETOUCH3", "ID_ONETOUCH4")));
                    return true;
                }
            }
            // Reached only when no portable button matched. The accessory rows use a different
            // field and list, but report with the same four-name hint.
            foreach (IRecord accessoryButtonSetting in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.AccessoryButtons)) {
                IListField buttonFeatureField = GetFieldWithChecking(accessoryButtonSetting, RFConsts.RadErgoCfgRSMlConventionalFeature_A19640) as IListField;
                if (buttonFeatureField != null && (buttonFeatureField.Value == RFConsts.RadErgoCfgRSMlConventionalFeature_A19640_Lov.ID_ONETOUCH1.Key || buttonFeatureField.Value == RFConsts.RadErgoCfgRSMlConventionalFeature_A19640_Lov.ID_ONETOUCH2.Key || buttonFeatureField.Value == RFConsts.RadErgoCfgRSMlConventionalFeature_A19640_Lov.ID_ONETOUCH3.Key || buttonFeatureField.Value == RFConsts.RadErgoCfgRSMlConventionalFeature_A19640_Lov.ID_ONETOUCH4.Key)) {
                    _msgRepository.SendOptionMismatchMessage(buttonFeatureField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", "ID_ONETOUCH1", "ID_ONETOUCH2", "ID_ONETOUCH3", "ID_ONETOUCH4")));
                    return true;
                }
            }
            return false;
        }

        [MustHaveSets(RadioName.PortableControl)]
        internal bool IsOneTouchUsedInCpg_4(FeatureSetConstraints instance) {
            // Mirrors IsOneTouchUsedInCpg_3 over the same two rec sets in the same order. It reads
            // the trunking button fields instead of the conventional ones.
            foreach (IRecord portableButtonSetting in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.PortableButton)) {
                IListField buttonFeatureField = GetFieldWithChecking(portableButtonSetting, RFConsts.BtnTrunkingPortableButtonFeature_A19546) as IListField;
                if (buttonFeatureField != null && (buttonFeatureField.Value == RFConsts.BtnTrunkingPortableButtonFeature_A19546_Lov.ID_ONETOUCH1.Key || buttonFeatureField.Value == RFConsts.BtnTrunkingPortableButtonFeature_A19546_Lov.ID_ONETOUCH2.Key || buttonFeatureField.Value == RFConsts.BtnTrunkingPortableButtonFeature_A19546_Lov.ID_ONETOUCH3.Key || buttonFeatureField.Value == RFConsts.BtnTrunkingPortableButtonFeature_A19546_Lov.ID_ONETOUCH4.Key)) {
                    _msgRepository.SendOptionMismatchMessage(buttonFeatureField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", "ID_ONETOUCH1", "ID_ONETOUCH2", "ID_ONETOUCH3", "ID_ONETOUCH4")));
                    return true;
                }
            }
            foreach (IRecord accessoryButtonSetting in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.AccessoryButtons)) {
                IListField buttonFeatureField = GetFieldWithChecking(accessoryButtonSetting, RFConsts.RadErgoCfgRSMlTrunkingFeature_A19742) as IListField;
                if (buttonFeatureField != null && (buttonFeatureField.Value == RFConsts.RadErgoCfgRSMlTrunkingFeature_A19742_Lov.ID_ONETOUCH1.Key || buttonFeatureField.Value == RFConsts.RadErgoCfgRSMlTrunkingFeature_A19742_Lov.ID_ONETOUCH2.Key || buttonFeatureField.Value == RFConsts.RadErgoCfgRSMlTrunkingFeature_A19742_Lov.ID_ONETOUCH3.Key || buttonFeatureField.Value == RFConsts.RadErgoCfgRSMlTrunkingFeature_A19742_Lov.ID_ONETOUCH4.Key)) {
                    _msgRepository.SendOptionMismatchMessage(buttonFeatureField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", "ID_ONETOUCH1", "ID_ONETOUCH2", "ID_ONETOUCH3", "ID_ONETOUCH4")));
                    return true;
                }
            }
            return false;
        }

        [MustHaveSets(RadioName.MobileControl)]
        internal bool IsOneTouchUsedInCpg_5(FeatureSetConstraints instance)
        {
            // Three scans run in a fixed order: O3 hand-held buttons, then trunking menu items,
            // then KM buttons. The first match in that order decides which field the single
            // message names.
            foreach (IRecord O3HHCHButtonSetting in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.O3HHCHButton))
            {
                IListField buttonFeatureField = GetFieldWithChecking(O3HHCHButtonSetting, RFConsts.CntrlHeadO3TrunkingO3HHCHButtonFeature_A19750) as IListField;
                if (buttonFeatureField != null && (buttonFeatureField.Value == RFConsts.CntrlHeadO3TrunkingO3HHCHButtonFeature_A19750_Lov.ID_ONETOUCH1.Key || buttonFeatureField.Value == RFConsts.CntrlHeadO3TrunkingO3HHCHButtonFeature_A19750_Lov.ID_ONETOUCH2.Key || buttonFeatureField.Value == RFConsts.CntrlHeadO3TrunkingO3HHCHButtonFeature_A19750_Lov.ID_ONETOUCH3.Key || buttonFeatureField.Value == RFConsts.CntrlHeadO3TrunkingO3HHCHButtonFeature_A19750_Lov.ID_ONETOUCH4.Key))
                {
                    _msgRepository.SendOptionMismatchMessage(buttonFeatureField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", "ID_ONETOUCH1", "ID_ONETOUCH2", "ID_ONETOUCH3", "ID_ONETOUCH4")));
                    return true;
                }
            }
            // Menu items match a wider set of eight values, four TCH and four SIG keys. The hint
            // lists all eight names, comma-joined, in the same order as the comparison.
            foreach (IRecord mobileSelectedMenuItemSetting in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.MobileTrunkingSelectedMenuItems)) {
                IListField menuItemField = GetFieldWithChecking(mobileSelectedMenuItemSetting, RFConsts.DispMenuTrunkingSelectedMenuItems_A21735) as IListField;
                if (menuItemField != null && (menuItemField.Value == RFConsts.DispMenuTrunkingSelectedMenuItems_A21735_Lov.ID_TCH1.Key || menuItemField.Value == RFConsts.DispMenuTrunkingSelectedMenuItems_A21735_Lov.ID_TCH2.Key || menuItemField.Value == RFConsts.DispMenuTrunkingSelectedMenuItems_A21735_Lov.ID_TCH3.Key || menuItemField.Value == RFConsts.DispMenuTrunkingSelectedMenuItems_A21735_Lov.ID_TCH4.Key || menuItemField.Value == RFConsts.DispMenuTrunkingSelectedMenuItems_A21735_Lov.ID_SIG1.Key || menuItemField.Value == RFConsts.DispMenuTrunkingSelectedMenuItems_A21735_Lov.ID_SIG2.Key || menuItemField.Value == RFConsts.DispMenuTrunkingSelectedMenuItems_A21735_Lov.ID_SIG3.Key || menuItemField.Value == RFConsts.DispMenuTrunkingSelectedMenuItems_A21735_Lov.ID_SIG4DISP.Key)) {
                    _msgRepository.SendOptionMismatchMessage(menuItemField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7}", "ID_TCH1", "ID_TCH2", "ID_TCH3", "ID_TCH4", "ID_SIG1", "ID_SIG2", "ID_SIG3", "ID_SIG4DISP")));
                    return true;
                }
            }
            // Reached only when neither earlier scan matched. The KM button rows use the trunking
            // KM feature field with the four one-touch keys.
            foreach (IRecord kmButtonSetting in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.KMButton))
            {
                IListField buttonFeatureField = GetFieldWithChecking(kmButtonSetting, RFConsts.RadErgoCfgKMTrunkingKMButtonFeature_A19746) as IListField;
                if (buttonFeatureField != null && (buttonFeatureField.Value == RFConsts.RadErgoCfgKMTrunkingKMButtonFeature_A19746_Lov.ID_ONETOUCH1.Key || buttonFeatureField.Value == RFConsts.RadErgoCfgKMTrunkingKMButtonFeature_A19746_Lov.ID_ONETOUCH2.Key || buttonFeatureField.Value == RFConsts.RadErgoCfgKMTrunkingKMButtonFeature_A19746_Lov.ID_ONETOUCH3.Key || buttonFeatureField.Value == RFConsts.RadErgoCfgKMTrunkingKMButtonFeature_A19746_Lov.ID_ONETOUCH4.Key))
                {
                    _msgRepository.SendOptionMismatchMessage(buttonFeatureField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", "ID_ONETOUCH1", "ID_ONETOUCH2", "ID_ONETOUCH3", "ID_ONETOUCH4")));
                    return true;
                }
            }
            return false;
        }

        [MustHaveSets(RadioName.MobileControl)]
        internal bool IsOneTouchUsedInCpg_6(FeatureSetConstraints instance) {
            // Unlike the other one-touch checks, this one starts with a single field on the
            // current record itself. It then scans three child rec sets: conventional menu items,
            // O3 buttons and KM buttons. The first match anywhere ends the check.
            IListField field = GetFieldWithChecking(instance._curRecord, RFConsts.CntrlHeadO5SignalIndependentO5M5MXChiefCHButtonButtonFeature_A19754) as IListField;
            if (field!=null && (field.Value == RFConsts.CntrlHeadO5SignalIndependentO5M5MXChiefCHButtonButtonFeature_A19754_Lov.ID_ONETOUCH1.Key || field.Value == RFConsts.CntrlHeadO5SignalIndependentO5M5MXChiefCHButtonButtonFeature_A19754_Lov.ID_ONETOUCH2.Key || field.Value == RFConsts.CntrlHeadO5SignalIndependentO5M5MXChiefCHButtonButtonFeature_A19754_Lov.ID_ONETOUCH3.Key || field.Value == RFConsts.CntrlHeadO5SignalIndependentO5M5MXChiefCHButtonButtonFeature_A19754_Lov.ID_ONETOUCH4.Key)) {
                _msgRepository.SendOptionMismatchMessage(field, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", "ID_ONETOUCH1", "ID_ONETOUCH2", "ID_ONETOUCH3", "ID_ONETOUCH4")));
                return true;
            }
            // The conventional menu item rows use the same eight-value TCH and SIG test as the
            // trunking list in IsOneTouchUsedInCpg_5.
            foreach (IRecord row in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.MobileConvSelectedMenuItems)) {
                IListField menuItemField = GetFieldWithChecking(row, RFConsts.DispMenuConventionalSelectedMenuItems_A21736) as IListField;
                if (menuItemField != null && (menuItemField.Value == RFConsts.DispMenuConventionalSelectedMenuItems_A21736_Lov.ID_TCH1.Key || menuItemField.Value == RFConsts.DispMenuConventionalSelectedMenuItems_A21736_Lov.ID_TCH2.Key || menuItemField.Value == RFConsts.DispMenuConventionalSelectedMenuItems_A21736_Lov.ID_TCH3.Key || menuItemField.Value == RFConsts.DispMenuConventionalSelectedMenuItems_A21736_Lov.ID_TCH4.Key || menuItemField.Value == RFConsts.DispMenuConventionalSelectedMenuItems_A21736_Lov.ID_SIG1.Key || menuItemField.Value == RFConsts.DispMenuConventionalSelectedMenuItems_A21736_Lov.ID_SIG2.Key || menuItemField.Value == RFConsts.DispMenuConventionalSelectedMenuItems_A21736_Lov.ID_SIG3.Key || menuItemField.Value == RFConsts.DispMenuConventionalSelectedMenuItems_A21736_Lov.ID_SIG4DISP.Key)) {
                    _msgRepository.SendOptionMismatchMessage(menuItemField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7}", "ID_TCH1", "ID_TCH2", "ID_TCH3", "ID_TCH4", "ID_SIG1", "ID_SIG2", "ID_SIG3", "ID_SIG4DISP")));
                    return true;
                }
            }
            // These O3 and KM rows read the conventional button fields, while the same rec sets in
            // IsOneTouchUsedInCpg_5 read the trunking ones.
            foreach (IRecord row in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.O3HHCHButton)) {
                IListField buttonFeatureField = GetFieldWithChecking(row, RFConsts.CntrlHeadO3ConventionalO3HHCHButtonFeature_A19650) as IListField;
                if (buttonFeatureField != null && (buttonFeatureField.Value == RFConsts.CntrlHeadO3ConventionalO3HHCHButtonFeature_A19650_Lov.ID_ONETOUCH1.Key || buttonFeatureField.Value == RFConsts.CntrlHeadO3ConventionalO3HHCHButtonFeature_A19650_Lov.ID_ONETOUCH2.Key || buttonFeatureField.Value == RFConsts.CntrlHeadO3ConventionalO3HHCHButtonFeature_A19650_Lov.ID_ONETOUCH3.Key || buttonFeatureField.Value == RFConsts.CntrlHeadO3ConventionalO3HHCHButtonFeature_A19650_Lov.ID_ONETOUCH4.Key)) {
                    _msgRepository.SendOptionMismatchMessage(buttonFeatureField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", "ID_ONETOUCH1", "ID_ONETOUCH2", "ID_ONETOUCH3", "ID_ONETOUCH4")));
                    return true;
                }
            }
            foreach (IRecord row in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.KMButton)) {
                IListField buttonFeatureField = GetFieldWithChecking(row, RFConsts.RadErgoCfgKMConventionalKMButtonFeature_A19646) as IListField;
                if (buttonFeatureField != null && (buttonFeatureField.Value == RFConsts.RadErgoCfgKMConventionalKMButtonFeature_A19646_Lov.ID_ONETOUCH1.Key || buttonFeatureField.Value == RFConsts.RadErgoCfgKMConventionalKMButtonFeature_A19646_Lov.ID_ONETOUCH2.Key || buttonFeatureField.Value == RFConsts.RadErgoCfgKMConventionalKMButtonFeature_A19646_Lov.ID_ONETOUCH3.Key || buttonFeatureField.Value == RFConsts.RadErgoCfgKMConventionalKMButtonFeature_A19646_Lov.ID_ONETOUCH4.Key)) {
                    _msgRepository.SendOptionMismatchMessage(buttonFeatureField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", "ID_ONETOUCH1", "ID_ONETOUCH2", "ID_ONETOUCH3", "ID_ONETOUCH4")));
                    return true;
                }
            }
            return false;
        }

        [MustHaveSets(RadioName.RadioWide)]
        internal bool IsMotorcycleRadioUsedInCpg(FeatureSetConstraints instance)
        {
            // Sends no message and returns the flag's value directly. There is no null guard, so a
            // missing field or a non-bool field throws NullReferenceException when Value is read,
            // instead of giving false.
            IBoolField motoBike = GetFieldWithChecking(instance._curRecord, RFConsts.RadInfoGeneralMotorcycleRadio_A8546) as IBoolField;
            return motoBike.Value;
        }

        [MustHaveSets(RadioName.ASTRO25TrunkingSystem)]
        internal bool IsSiteSelAlertInCpg(FeatureSetConstraints instance)
        {
            // The field is looked up by a string literal rather than an RFConsts constant. A
            // missing field or a different field type still gives null and false.
            IRefField siteSelectableAlertField = GetFieldWithChecking(instance._curRecord, "SiteSelectableAlertList_A42060") as IRefField;
            if (siteSelectableAlertField != null && siteSelectableAlertField.Value.IsUnqiueRecordIdentifier())
            {
                _msgRepository.SendOptionMismatchMessage(siteSelectableAlertField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_FIELD_VALUE_OR_INAPPLICABLE_TIP, "ID_DISABLED"));
                return true;
            }
            return false;
        }

        /// <summary>
        /// isUsed stays false unless the LTE flag is present and set. At most one message is
        /// sent.
        /// </summary>
        [MustHaveSets(RadioName.DataProfiles)]
        internal bool IsLTEUsedInCpg(FeatureSetConstraints instance)
        {
            bool isUsed = false;
            IBoolField lteField = GetFieldWithChecking(instance._curRecord, RFConsts.DataProfLTEEnabled_A42075) as IBoolField;
            if (lteField != null && lteField.Value)
            {
                // string.Format renders the bool argument as "False" with any culture. This is the
                // hint pattern used by most checks on bool fields.
                _msgRepository.SendOptionMismatchMessage(lteField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                isUsed = true;
            }
            return isUsed;
        }

        [MustHaveSets(RadioName.SecureWide)]
        internal bool IsEnVPNGatewayUsedInCpg_1(FeatureSetConstraints instance)
        {
            // Sends no message. Compares the culture-insensitive string form,
            // StrValueCultureInsensitive, against the hardware key instead of comparing Value.
            // Without a null guard, a missing field throws.
            IListField secureOperationField= GetFieldWithChecking(instance._curRecord, RFConsts.SecWideGeneralSecureOperation_A9067) as IListField;
            return secureOperationField.StrValueCultureInsensitive == RFConsts.SecWideGeneralSecureOperation_A9067_Lov.ID_HARDWARE.Key;
        }

        [MustHaveSets(RadioName.SecureWide)]
        internal bool IsOtarMkeyUsedInCpg(FeatureSetConstraints instance) {
            // All three fields are fetched before any test, so GetFieldWithChecking can throw for
            // any of them even when OTAR is off. The AES flag is dereferenced only when the
            // operation is the software key.
            IBoolField otarEnableField = GetFieldWithChecking(instance._curRecord, RFConsts.SecWideGeneralOTAREnable_A7966) as IBoolField;
            IListField secureOperationField = GetFieldWithChecking(instance._curRecord, RFConsts.SecWideGeneralSecureOperation_A9067) as IListField;
            IBoolField aesEnableField = GetFieldWithChecking(instance._curRecord, RFConsts.SecureWideAESAlgorithmEnable_43201) as IBoolField;
            if (otarEnableField.Value) {
                // Counts as used when OTAR is on and the operation is hardware, or when it is
                // software with AES on. For example, OTAR on with software and AES off gives
                // false; OTAR on with hardware gives true regardless of AES.
                if (secureOperationField.Value == RFConsts.SecWideGeneralSecureOperation_A9067_Lov.ID_HARDWARE.Key || (secureOperationField.Value == RFConsts.SecWideGeneralSecureOperation_A9067_Lov.ID_SOFTWARE.Key && aesEnableField.Value)) {
                    // Two messages are sent for one hit: one asks for OTAR to be set false, and
                    // one says the secure operation must not be hardware.
                    _msgRepository.SendOptionMismatchMessage(otarEnableField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                    _msgRepository.SendOptionMismatchMessage(secureOperationField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_HARDWARE"));
                    return true;
                }
            }
            return false;
        }

        [MustHaveSets(RadioName.SecureWide)]
        internal bool IsMultikeyUsedInCpg(FeatureSetConstraints instance)
        {
            IListField secureOperationField = GetFieldWithChecking(instance._curRecord, RFConsts.SecWideGeneralSecureOperation_A9067) as IListField;
            // The key list is read as a child rec set of the current record. Its TotalNum must
            // exceed one to count.
            IRecSet encryptionKeyList = instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.EncryptionKeyList);
            // Needs both conditions. For example, the operation not disabled with TotalNum 2 gives
            // true, TotalNum 1 gives false, and a disabled operation with any count gives false.
            if (secureOperationField.Value != RFConsts.SecWideGeneralSecureOperation_A9067_Lov.ID_DISABLED.Key && encryptionKeyList.TotalNum > 1)
            {
                _msgRepository.SendOptionMismatchMessage(secureOperationField, instance._curOptionID, 
                    string.Format(CultureInfo.InvariantCulture, Message.SET_FIELD_VALUE_TO, "ID_DISABLED"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.RadioWide)]
        internal bool IsFedFPPUsedInCpg(FeatureSetConstraints instance) {
            // Reads the same FPP enable field as IsNonFedFPPUsedInCpg, so both checks give the
            // same result and send the same hint for a given record.
            IBoolField fppEnable = GetFieldWithChecking(instance._curRecord, RFConsts.ZnChanCfgFPPProtectionFPPEnable_A8142) as IBoolField;
            if (fppEnable != null && fppEnable.Value) {
                _msgRepository.SendOptionMismatchMessage(fppEnable, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
            }
            // Re-evaluates the same condition as the if above. The return therefore always matches
            // whether a message was sent.
            return fppEnable != null && fppEnable.Value;
        }
        
        [MustHaveSets(RadioName.ASTRO25FixedNetworkEquipment)]
        [MustHaveSets(RadioName.CommonTypeIIFixedNetworkEquipment)]
        internal bool IsSmartzoneUsedInCpg(FeatureSetConstraints instance)
        {
            // Any coverage type other than ID_DISABLED counts. IsSmartnetUsedInCpg tests the same
            // field for equality with that key, so when the field is present exactly one of the
            // two returns true.
            IListField trkSysGeneralCoverageTypeField = GetFieldWithChecking(instance._curRecord, RFConsts.TrkSysGeneralCoverageType_A7782) as IListField;
            if (trkSysGeneralCoverageTypeField != null && trkSysGeneralCoverageTypeField.Value != RFConsts.TrkSysGeneralCoverageType_A7782_Lov.ID_DISABLED.Key)
            {
                _msgRepository.SendOptionMismatchMessage(trkSysGeneralCoverageTypeField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_DISABLED"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ASTROConvPersonality)]
        internal bool IsGroupServicesUsedInCpg1(FeatureSetConstraints instance)
        {
            // The field is a list, but the hint uses the bool-field message SET_BOOLFIELD_VALUE
            // formatted with false. Any value other than the list's ID_DISABLED key counts as
            // used.
            IListField cnvPerFeaturesOTARadioAliasTypeField = GetFieldWithChecking(instance._curRecord, RFConsts.CnvPerFeaturesOTARadioAliasType_42784) as IListField;
            if (cnvPerFeaturesOTARadioAliasTypeField != null && cnvPerFeaturesOTARadioAliasTypeField.Value != RFConsts.CnvPerFeaturesOTARadioAliasType_42784_Lov.ID_DISABLED.Key)
            {
                _msgRepository.SendOptionMismatchMessage(cnvPerFeaturesOTARadioAliasTypeField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ConventionalSystem)]
        internal bool IsGroupServicesUsedInCpg2(FeatureSetConstraints instance)
        {
            IListField cnvSysFeaturesGroupTMSEableField = GetFieldWithChecking(instance._curRecord, RFConsts.CnvSysFeaturesGroupTMSEable_42809) as IListField;
            // No null guard: a missing field, or one that is not an IListField, throws when Value
            // is read.
            if (cnvSysFeaturesGroupTMSEableField.Value != RFConsts.CnvSysFeaturesGroupTMSEable_42809_Lov.ID_DISABLED.Key)
            {
                _msgRepository.SendOptionMismatchMessage(cnvSysFeaturesGroupTMSEableField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ASTRO25TrunkingSystem)]
        internal bool IsGroupServicesUsedInCpg3(FeatureSetConstraints instance)
        {
            // Both fields are fetched up front. The alias type is tested first and wins, so the
            // TMS field is reported only when the alias type is disabled. At most one message is
            // sent.
            IListField trkPerFeaturesOTARadioAliasTypeField = GetFieldWithChecking(instance._curRecord, RFConsts.TrkPerFeaturesOTARadioAliasType_42854) as IListField;
            IListField trkSysFeaturesGroupTMSEableField = GetFieldWithChecking(instance._curRecord, RFConsts.TrkSysFeaturesGroupTMSEable_42804) as IListField;
            if (trkPerFeaturesOTARadioAliasTypeField.Value != RFConsts.TrkPerFeaturesOTARadioAliasType_42854_Lov.ID_DISABLED.Key)
            {
                _msgRepository.SendOptionMismatchMessage(trkPerFeaturesOTARadioAliasTypeField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            if (trkSysFeaturesGroupTMSEableField.Value != RFConsts.TrkSysFeaturesGroupTMSEable_42804_Lov.ID_DISABLED.Key)
            {
                _msgRepository.SendOptionMismatchMessage(trkSysFeaturesGroupTMSEableField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.CommonTypeIITrunkingSystem)]
        internal bool IsGroupServicesUsedInCpg4(FeatureSetConstraints instance)
        {
            // Checks only the alias type field, which is the first test of
            // IsGroupServicesUsedInCpg3, without the TMS field that follows there.
            IListField trkPerFeaturesOTARadioAliasTypeField = GetFieldWithChecking(instance._curRecord, RFConsts.TrkPerFeaturesOTARadioAliasType_42854) as IListField;
            if (trkPerFeaturesOTARadioAliasTypeField.Value != RFConsts.TrkPerFeaturesOTARadioAliasType_42854_Lov.ID_DISABLED.Key)
            {
                _msgRepository.SendOptionMismatchMessage(trkPerFeaturesOTARadioAliasTypeField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ASTRO25FixedNetworkEquipment)]
        [MustHaveSets(RadioName.CommonTypeIIFixedNetworkEquipment)]
        internal bool IsSmartnetUsedInCpg(FeatureSetConstraints instance)
        {
            IListField trkSysGeneralCoverageTypeField = GetFieldWithChecking(instance._curRecord, RFConsts.TrkSysGeneralCoverageType_A7782) as IListField;
            // This is the inverse of IsSmartzoneUsedInCpg. A coverage type equal to ID_DISABLED
            // counts as used, and the hint says the field must not be ID_DISABLED.
            if (trkSysGeneralCoverageTypeField != null && trkSysGeneralCoverageTypeField.Value == RFConsts.TrkSysGeneralCoverageType_A7782_Lov.ID_DISABLED.Key)
            {
                _msgRepository.SendOptionMismatchMessage(trkSysGeneralCoverageTypeField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_DISABLED"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.RadioWide)]
        internal bool IsGPSActivationUsedInCpg(FeatureSetConstraints instance)
        {
            // A set location flag counts as used. A missing field or a non-bool field gives false.
            IBoolField locationEnableField = GetFieldWithChecking(instance._curRecord, RFConsts.RadWideLocationLocationEnable_A8448) as IBoolField;
            if (locationEnableField != null && locationEnableField.Value)
            {
                _msgRepository.SendOptionMismatchMessage(locationEnableField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.MissionCriticalGeofence)]
        internal bool IsMissionCriticalGeofenceUsedInCpg_1(FeatureSetConstraints instance) {
            // Both reference fields are fetched before testing. The entry action is reported in
            // preference to the exit action. Each counts when its value passes
            // IsUnqiueRecordIdentifier, and the hint says it must not be ID_UNASSIGNED.
            IRefField entryActionField = GetFieldWithChecking(instance._curRecord, RFConsts.McGeofenceEntryAction_42887) as IRefField;
            IRefField exitActionField = GetFieldWithChecking(instance._curRecord, RFConsts.McGeofenceExitAction_42888) as IRefField;
            if (entryActionField != null && entryActionField.Value.IsUnqiueRecordIdentifier()) {
                _msgRepository.SendOptionMismatchMessage(entryActionField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_FIELD_VALUE_NOT_TO, "ID_UNASSIGNED"));
                return true;
            }
            if (exitActionField != null && exitActionField.Value.IsUnqiueRecordIdentifier()) {
                _msgRepository.SendOptionMismatchMessage(exitActionField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_FIELD_VALUE_NOT_TO, "ID_UNASSIGNED"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.RadioWide)]
        internal bool IsMissionCriticalGeofenceUsedInCpg_2(FeatureSetConstraints instance) {
            // A single bool flag decides the result; the field is read from the radio-wide record.
            IBoolField smGeofenceEnableField = GetFieldWithChecking(instance._curRecord, RFConsts.RadWideLocationSystemManagedGeofence_43042) as IBoolField;
            if (smGeofenceEnableField != null && smGeofenceEnableField.Value) {
                _msgRepository.SendOptionMismatchMessage(smGeofenceEnableField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.DataWide)]
        [MustHaveSets(RadioName.WirelessModemConfigurationList)]
        internal bool IsMotoVMLModemTetheringUsedInCpg(FeatureSetConstraints instance) {
            // Reads no field and sends no message here. The result comes only from the helper,
            // which is given the record but not the option ID or this repository.
            return OptionMismatch.DataModemUsageHelper.CheckVMLUsage(instance._curRecord);
        }

        [MustHaveSets(RadioName.DataWide)]
        [MustHaveSets(RadioName.WirelessModemConfigurationList)]
        internal bool IsThirdPartyModemTetheringUsedInCpg(FeatureSetConstraints instance)
        {
            // Same delegation as the VML check, through a different helper method on the same
            // class, again passing only the record.
            return OptionMismatch.DataModemUsageHelper.CheckSierraUsage(instance._curRecord);
        }
        [MustHaveSets(RadioName.ASTRO25FixedNetworkEquipment)]
        [MustHaveSets(RadioName.CommonTypeIIFixedNetworkEquipment)]
        internal bool IsOmnilinkUsedInCpg(FeatureSetConstraints instance)
        {
            // No null guard. The field is compared against three coverage keys, and any one of
            // them counts as used.
            IListField trkSysGeneralCoverageTypeField = GetFieldWithChecking(instance._curRecord, RFConsts.TrkSysGeneralCoverageType_A7782) as IListField;
            if (trkSysGeneralCoverageTypeField.Value == RFConsts.TrkSysGeneralCoverageType_A7782_Lov.ID_SMARTZONEOMNILINK.Key 
                || trkSysGeneralCoverageTypeField.Value == RFConsts.TrkSysGeneralCoverageType_A7782_Lov.ID_INTERWACNROAMING.Key 
                || trkSysGeneralCoverageTypeField.Value == RFConsts.TrkSysGeneralCoverageType_A7782_Lov.ID_INTRAWACNROAMING.Key)
            {
                // The three names are joined with slashes, giving
                // "ID_SMARTZONEOMNILINK/ID_INTERWACNROAMING/ID_INTRAWACNROAMING", where other
                // checks join their lists with commas.
                _msgRepository.SendOptionMismatchMessage(trkSysGeneralCoverageTypeField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_SMARTZONEOMNILINK" + "/" + "ID_INTERWACNROAMING" + "/" + "ID_INTRAWACNROAMING"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ScanList)]
        internal bool IsVotingScanUsedInCpg(FeatureSetConstraints instance)
        {
            // No null guard: a missing scan type field throws. Only the single ID_VOTINGSCAN key
            // counts as used.
            IListField scanTypeField = GetFieldWithChecking(instance._curRecord, RFConsts.ScanLstGeneralScanType_A9058) as IListField;
            if (scanTypeField.Value == RFConsts.ScanLstGeneralScanType_A9058_Lov.ID_VOTINGSCAN.Key)
            {
                _msgRepository.SendOptionMismatchMessage(scanTypeField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_VOTINGSCAN"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ASTROConvPersonality)]
        internal bool IsVotingScanUsedInCpg_1(FeatureSetConstraints instance)
        {
            
            // The personality-level variant reads a mixed vote scan bool instead of a scan list
            // type. It guards against a missing field.
            IBoolField mixedVoteScanField = GetFieldWithChecking(instance._curRecord, RFConsts.CnvPerFeaturesMixedVoteScanEnable_A38723) as IBoolField;
            if (mixedVoteScanField != null && mixedVoteScanField.Value)
            {
                _msgRepository.SendOptionMismatchMessage(mixedVoteScanField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.RadioWide)]
        internal bool IsNonFedFPPUsedInCpg(FeatureSetConstraints instance) {
            // Same field and outcome as IsFedFPPUsedInCpg, written with an early return instead of
            // re-evaluating the condition.
            IBoolField fppEnable = GetFieldWithChecking(instance._curRecord, RFConsts.ZnChanCfgFPPProtectionFPPEnable_A8142) as IBoolField;
            if (fppEnable != null && fppEnable.Value) {
                _msgRepository.SendOptionMismatchMessage(fppEnable, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.RadioProfiles)]
        internal bool IsNightVisionGoggleUsedInCpg(FeatureSetConstraints instance) {
            // A set flag on the radio profile record counts as used. A missing field or a non-bool
            // field gives false.
            IBoolField nvgEnable = GetFieldWithChecking(instance._curRecord, RFConsts.RadProfNVGEnable_A41615) as IBoolField;
            if (nvgEnable != null && nvgEnable.Value) {
                _msgRepository.SendOptionMismatchMessage(nvgEnable, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ASTRO25TrunkingSystem)]
        internal bool Is9600UsedInCpg(FeatureSetConstraints instance)
        {
            // Behaves exactly like IsDigitalIMBEUsedInCpg_1: it always reports the whole record,
            // asks for its rec set's records to be deleted, and returns true.
            _msgRepository.SendOptionMismatchMessage(instance._curRecord, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DELETE_ALL_RECORDS_TIP, instance._curRecord.RecSet.Name));
            return true;
        }

        [MustHaveSets(RadioName.ASTRO25FixedNetworkEquipment)]
        internal bool IsTDMAUsedInCpg(FeatureSetConstraints instance)
        {
            // For each channel ID row, both fields are fetched before the test. A row counts only
            // when its identifier is enabled and its channel type is ID_TDMA. A TDMA row with the
            // identifier off is skipped.
            foreach (IRecord channelIDSetting in instance._curRecord.GetRecSetByAbsOrRelPath(RadioName.ASTRO25FNEChannelID)) {
                IListField channelTypeField = GetFieldWithChecking(channelIDSetting, RFConsts.TrkSysASTRO25ChannelIDChannelType_A1390) as IListField;
                IBoolField identifierEnableField = GetFieldWithChecking(channelIDSetting, RFConsts.TrkSysASTRO25ChannelIDIdentifierEnable_A8222) as IBoolField;
                if (identifierEnableField != null && identifierEnableField.Value && channelTypeField != null && channelTypeField.Value == RFConsts.TrkSysASTRO25ChannelIDChannelType_A1390_Lov.ID_TDMA.Key)
                {
                    // This message format takes two arguments, the value name "ID_TDMA" and false.
                    // The first matching row ends the scan.
                    _msgRepository.SendOptionMismatchMessage(channelTypeField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_FIELD_VALUE_NOT_TO_OR_APPLICABLE_TO, "ID_TDMA", false));
                    return true;
                }
            }
            return false;
        }

        [MustHaveSets(RadioName.DataProfiles)]
        internal bool IsEnVPNGatewayUsedInCpg(FeatureSetConstraints instance)
        {
            IListField clrStripField = GetFieldWithChecking(instance._curRecord, RFConsts.DataProfVPNSecClrStrp_A42120) as IListField;
            // Only the ID_SECURE value counts. The hint asks for ID_CLEAR instead.
            if (clrStripField != null && clrStripField.Value == RFConsts.DataProfVPNSecClrStrp_A42120_Lov.ID_SECURE.Key)
            {
                _msgRepository.SendOptionMismatchMessage(clrStripField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_FIELD_VALUE_TO, "ID_CLEAR"));
                return true;
            }
            return false;
        }

        

        [MustHaveSets(RadioName.RadioWide)]
        internal bool IsPreAMPInCpg(FeatureSetConstraints instance)
        {            
            // Three pre-amp flags are tested in order: advanced, UHF, then VHF. Each later field
            // is fetched only if the earlier ones were not set. This means GetFieldWithChecking
            // never runs for the later fields once an earlier one has reported.
            IBoolField advField = GetFieldWithChecking(instance._curRecord, RFConsts.RadWideAdvancedPreAmp_A8733) as IBoolField;
            if (advField != null && advField.Value)
            {
                _msgRepository.SendOptionMismatchMessage(advField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            
            IBoolField uhfField = GetFieldWithChecking(instance._curRecord, RFConsts.RadWideFeaturePreAmpUHF_A42962) as IBoolField;
            if (uhfField != null && uhfField.Value)
            {
                _msgRepository.SendOptionMismatchMessage(uhfField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }

            IBoolField vhfField = GetFieldWithChecking(instance._curRecord, RFConsts.RadWideFeaturePreAmpVHF_A42960) as IBoolField;
            if (vhfField != null && vhfField.Value)
            {
                _msgRepository.SendOptionMismatchMessage(vhfField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.SecureWide)]
        internal bool IsADPSwUsedInCpg(FeatureSetConstraints instance)
        {
            // All three fields are fetched up front, so GetFieldWithChecking can throw for any of
            // them before the logic runs.
            IListField secWideGeneralSecureOperationField = GetFieldWithChecking(instance._curRecord, RFConsts.SecWideGeneralSecureOperation_A9067) as IListField;
            IBoolField adpEnableField = GetFieldWithChecking(instance._curRecord, RFConsts.SecureWideADPAlgorithmEnable_43200) as IBoolField;
            IBoolField aesEnableField = GetFieldWithChecking(instance._curRecord, RFConsts.SecureWideAESAlgorithmEnable_43201) as IBoolField;
            // Only the software operation can fail here. With software selected: AES off or
            // missing fails at once; AES on with ADP on fails; AES on with ADP off or missing
            // passes. A missing operation field gives false.
            if (secWideGeneralSecureOperationField != null && secWideGeneralSecureOperationField.Value == RFConsts.SecWideGeneralSecureOperation_A9067_Lov.ID_SOFTWARE.Key) {
                if (aesEnableField != null && aesEnableField.Value) {
                    if (adpEnableField != null && adpEnableField.Value) {
                        _msgRepository.SendOptionMismatchMessage(secWideGeneralSecureOperationField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_SOFTWARE"));
                        return true;
                    }
                } else {
                    // The AES-off branch reports without reading the ADP flag. Both failing
                    // branches send the same hint, which says the operation must not be
                    // ID_SOFTWARE.
                    _msgRepository.SendOptionMismatchMessage(secWideGeneralSecureOperationField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_SOFTWARE"));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the record's field unchanged, including null when the name is unknown. Callers
        /// then use as casts, so both a missing field and a field of the wrong type reach them as
        /// null.
        /// </summary>
        private IField GetFieldWithChecking(IRecord record, string fieldName)
        {
            IField field = record.GetField(fieldName);
            // Throws only when all four conditions hold: the field exists, it has a document, that
            // document's state forbids visiting MVO-dynamic fields, and the field is MVO-dynamic.
            // Otherwise the lookup passes through untouched.
            if (field != null && field.Document != null && field.Document.IsStatusThatShallNotVisitMVODynamic &&
                field.IsMVODynamic) {
                    // The exception text ends with the field's name, which identifies the
                    // offending field in the message.
                    throw new InvalidOperationException("Shall not visit field whose IsMVODynamic==true. " + field.Name);
            }
            return field;
        }

        [MustHaveSets(RadioName.ASTRO25TrunkingSystem)]
        internal bool IsOtapUsedInCpg(FeatureSetConstraints instance)
        {
            bool isUsed = false;
            // isUsed starts false and becomes true only when the flag is present and set. Exactly
            // one message is sent when it does.
            IBoolField allowOtapField = GetFieldWithChecking(instance._curRecord, RFConsts.TrkSysLabtoolEnable_A8669) as IBoolField;
            if (allowOtapField != null && allowOtapField.Value)
            {
                isUsed = true;
                // The option ID here is read from this object's own field, while most checks read
                // it from the instance argument.
                _msgRepository.SendOptionMismatchMessage(allowOtapField, _curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
            }           
            return isUsed;
        }

        [MustHaveSets(RadioName.ConventionalSystem)]
        internal bool IsOtapUsedInCpg_1(FeatureSetConstraints instance)
        {
            bool isUsed = false;
            // Reads the conventional system's DVRS bool. The result depends only on that flag.
            IBoolField dvrsPop25EnableField = GetFieldWithChecking(instance._curRecord, RFConsts.CnvSysDVRSPOP25Enable_A40126) as IBoolField;
            // isUsed is always false at this point, so only the field test decides the
            // result.
            if (!isUsed && dvrsPop25EnableField != null && dvrsPop25EnableField.Value)
            {
                isUsed = true;
                // As in IsOtapUsedInCpg, the option ID comes from this object's field rather than
                // from the instance argument.
                _msgRepository.SendOptionMismatchMessage(dvrsPop25EnableField, _curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
            }          
            return isUsed;
        }

        [MustHaveSets(RadioName.RadioWide)]
        internal bool IsBluetoothUsedInCpg(FeatureSetConstraints instance)
        {
            // Sends the message when the flag is set. The return then re-evaluates the same
            // condition, so the result always matches whether a message went out.
            IBoolField bluetooth = GetFieldWithChecking(instance._curRecord, RFConsts.RadWideBluetoothBluetoothEnable_A37028) as IBoolField;
            if (bluetooth != null && bluetooth.Value)
            {
                _msgRepository.SendOptionMismatchMessage(bluetooth, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
            }
            return bluetooth != null && bluetooth.Value;
        }

        [MustHaveSets(RadioName.DataWide)]
        internal bool IsWifiCapabilityUsedInCpg(FeatureSetConstraints instance) {
            // Same send-then-recompute pattern as the Bluetooth check, applied to the data-wide
            // Wi-Fi flag.
            IBoolField wifiEnable = GetFieldWithChecking(instance._curRecord, RFConsts.DataWideWIFIEnable_42506) as IBoolField;
            if (wifiEnable != null && wifiEnable.Value) {
                _msgRepository.SendOptionMismatchMessage(wifiEnable, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
            }
            return wifiEnable != null && wifiEnable.Value;
        }

        /// <summary>
        /// Decides whether the custom noise-reduction flags apply. It returns true when the model's
        /// default options contain a given value, or when the flash code table reports a given
        /// option enabled. Every failure path gives false: no current configuration, no model set,
        /// an empty model set, or any exception along the way.
        /// </summary>
        private bool IsDINCPlusDependsOnLegacyCondition(IRecord record) {
            try {
                if (record.Document.CurConfiguration == null) {
                    return false;
                }
                // The model number is taken from the first VirtualRadioModel record of the current
                // configuration. A null rec set or one with no children returns false before
                // anything is indexed.
                IRecSet virRadoModelRecSet = record.Document.CurConfiguration.GetRecSetOfTopLevel("VirtualRadioModel");
                if (virRadoModelRecSet == null || virRadoModelRecSet.Children.Length == 0) {
                    return false;
                }
                // These lookups call GetField directly rather than GetFieldWithChecking, so the
                // MVO-dynamic guard does not apply. A missing field causes a
                // NullReferenceException, which the catch turns into false.
                string modelNumberStr = (virRadoModelRecSet[0].GetField("RadInfoGeneralModelNumber_A8539") as IStrField).Value;
                // The flash code is read from the first entry of ConfigurationSet, not from
                // CurConfiguration as the model number is, and from the first record of its
                // VirtualRadioOptions set.
                IStrField flashCodeField = record.Document.ConfigurationSet[0].GetRecSetOfTopLevel("VirtualRadioOptions")[0].GetField("RadInfoFLASHportFLASHcode_A8132") as IStrField;
                bool isLegacyAvailable = false;
                bool hasCPH = false;
                // The table is built for the ASTRO family and initialised with the model number
                // before any option test. The using block disposes it even when InitTable or the
                // lookup throws.
                using (FlashcodeTable flashcodeTable = new FlashcodeTable(ProductFamily.ASTRO)) {
                    flashcodeTable.InitTable(modelNumberStr);
                    isLegacyAvailable = flashcodeTable.IsOptionEnabledInFlashcode("QA09006", flashCodeField.Value, ref hasCPH);
                }
                // Either source is enough. A model whose default options list contains the value
                // returns true, even when the flash code does not enable the option.
                return MackinawHoptionCompatibility.GetASTRODefaultOptions(modelNumberStr).Contains(74) || isLegacyAvailable;
            }
            catch {
                return false;
            }
        }
        [MustHaveSets(RadioName.RadioProfiles)]
        internal bool IsDINCPlusUsedInCpg(FeatureSetConstraints instance)
        {
            // The two custom noise-reduction bools are read only when the legacy condition holds.
            // When it is false they are skipped, and only the general level selections below are
            // checked.
            if (IsDINCPlusDependsOnLegacyCondition(instance._curRecord)) {
                IBoolField fieldIntMicCustomIntMicNoiseReductionEnable = GetFieldWithChecking(instance._curRecord, RFConsts.RadProfAudioSettingsCustomIntMicNoiseReductionEnable_A22294) as IBoolField;
                if (fieldIntMicCustomIntMicNoiseReductionEnable != null && fieldIntMicCustomIntMicNoiseReductionEnable.Value) {
                    // Uses GENERAL_FIELD_VALUE_TIP with false as its hint, where other bool checks
                    // in this class use SET_BOOLFIELD_VALUE.
                    _msgRepository.SendOptionMismatchMessage(fieldIntMicCustomIntMicNoiseReductionEnable, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.GENERAL_FIELD_VALUE_TIP, false));
                    return true;
                }
                IBoolField fieldExtMicCustomExtMicNoiseReductionEnable = GetFieldWithChecking(instance._curRecord, RFConsts.RadProfAudioSettingsCustomExtMicNoiseReductionEnable_A22294) as IBoolField;
                if (fieldExtMicCustomExtMicNoiseReductionEnable != null && fieldExtMicCustomExtMicNoiseReductionEnable.Value) {
                    _msgRepository.SendOptionMismatchMessage(fieldExtMicCustomExtMicNoiseReductionEnable, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.GENERAL_FIELD_VALUE_TIP, false));
                    return true;
                }                
            }
            // Runs whether or not the legacy condition held. The internal mic level is tested
            // before the external one, and a value of ID_AUTO counts as used.
            IListField fieldIntMicGeneralNLS = GetFieldWithChecking(instance._curRecord, RFConsts.RadProfAudioSettingsInternalMicGeneralNoiseReductionLevelSelection_A22292) as IListField;
            if (fieldIntMicGeneralNLS != null && fieldIntMicGeneralNLS.Value == RFConsts.RadProfAudioSettingsInternalMicGeneralNoiseReductionLevelSelection_A22292_Lov.ID_AUTO.Key) {
                _msgRepository.SendOptionMismatchMessage(fieldIntMicGeneralNLS, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_AUTO"));
                return true;
            }
            IListField fieldExtMicGeneralNLS = GetFieldWithChecking(instance._curRecord, RFConsts.RadProfAudioSettingsExternalMicGeneralNoiseReductionLevelSelection_A22291) as IListField;
            // The external field's value is compared with the ID_AUTO key taken from the internal
            // mic's list.
            if (fieldExtMicGeneralNLS != null && fieldExtMicGeneralNLS.Value == RFConsts.RadProfAudioSettingsInternalMicGeneralNoiseReductionLevelSelection_A22292_Lov.ID_AUTO.Key) {
                _msgRepository.SendOptionMismatchMessage(fieldExtMicGeneralNLS, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_AUTO"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.SecureWide)]
        internal bool IsAESUsedInCpg(FeatureSetConstraints instance)
        {
            // Neither field has a null guard, and the AES flag is read first. A missing AES field
            // throws even when the operation field alone would rule the feature out.
            IListField secWideGeneralSecureOperationField = GetFieldWithChecking(instance._curRecord, RFConsts.SecWideGeneralSecureOperation_A9067) as IListField;
            IBoolField aesEnableField = GetFieldWithChecking(instance._curRecord, RFConsts.SecureWideAESAlgorithmEnable_43201) as IBoolField;
            // Needs both AES on and the software operation. For example, AES on with hardware
            // gives false.
            if (aesEnableField.Value && secWideGeneralSecureOperationField.Value == RFConsts.SecWideGeneralSecureOperation_A9067_Lov.ID_SOFTWARE.Key)
            {
                // Like the OTAR check, one hit sends two messages: one to clear the AES flag, and
                // one saying the operation must not be ID_SOFTWARE.
                _msgRepository.SendOptionMismatchMessage(aesEnableField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                _msgRepository.SendOptionMismatchMessage(secWideGeneralSecureOperationField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_SOFTWARE"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ASTRO25TrunkingSystem)]
        [MustHaveSets(RadioName.CommonTypeIITrunkingSystem)]
        internal bool IsTrunkedRadioTraceRemoteMonitorUsedInCpg(FeatureSetConstraints instance) 
        {
            // The local named packetData holds the trunking system features enable flag. A set
            // flag counts as used.
            IBoolField packetData = GetFieldWithChecking(instance._curRecord, RFConsts.TrkSysFeaturesEnable_A7968) as IBoolField;            
            if (packetData != null && packetData.Value)
            {
                _msgRepository.SendOptionMismatchMessage(packetData, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
            }
            // Re-evaluates the condition used for the message, so the result matches whether one
            // was sent.
            return packetData != null && packetData.Value;
        }

        [MustHaveSets(RadioName.ASTRO25TrunkingSystem)]
        internal bool IsGeofenceActivationUsedInCpg(FeatureSetConstraints instance) {
            // The field is looked up by a string literal, but the comparison key comes from the
            // RFConsts list of the same name. Any mode other than ID_DISABLED counts as used.
            IListField astro25TrkGeoFenceModeField = GetFieldWithChecking(instance._curRecord, "TrkSysASTRO25GeoFenceMode_42322") as IListField;
            if (astro25TrkGeoFenceModeField != null && astro25TrkGeoFenceModeField.Value != RFConsts.TrkSysASTRO25GeoFenceMode_42322_Lov.ID_DISABLED.Key) {
                _msgRepository.SendOptionMismatchMessage(astro25TrkGeoFenceModeField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_DISABLED"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.RadioErgonomicsWide)]
        internal bool IsEnhancedZoneBankUsedInCpg(FeatureSetConstraints instance) 
        {
            IListField operationField = GetFieldWithChecking(instance._curRecord, RFConsts.RadErgoWideAdvancedZoneBankOperation_A37543) as IListField;
            // Only ID_ENHANCED counts. The hint offers two alternatives, ID_DISABLED or ID_BASIC,
            // through the two-argument SET_FIELD_VALUE_TO_OR format.
            if (operationField != null && operationField.Value == RFConsts.RadErgoWideAdvancedZoneBankOperation_A37543_Lov.ID_ENHANCED.Key)
            {
                _msgRepository.SendOptionMismatchMessage(operationField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_FIELD_VALUE_TO_OR, "ID_DISABLED", "ID_BASIC"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.EmergencyWide)]
        internal bool IsManDownUsedInCpg(FeatureSetConstraints instance)
        {
            IListField emWideManDownTriggerField = GetFieldWithChecking(instance._curRecord, RFConsts.EmerWideManDownTrigger_A40001) as IListField;
            // Any trigger other than ID_DISABLED counts as used, and the hint asks for
            // ID_DISABLED.
            if (emWideManDownTriggerField != null && emWideManDownTriggerField.Value != RFConsts.EmerWideManDownTrigger_A40001_Lov.ID_DISABLED.Key)
            {
                _msgRepository.SendOptionMismatchMessage(emWideManDownTriggerField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_FIELD_VALUE_TO, "ID_DISABLED"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.RadioWide)]
        internal bool IsEncryptedTacticalInhibitUsedInCpg(FeatureSetConstraints instance)
        {
            IBoolField featureTIEnableField = GetFieldWithChecking(instance._curRecord, RFConsts.RadWideUserInformationAndPasswordsTacticalInhibitEnable_A34405) as IBoolField;
            // A set tactical inhibit flag counts as used. A missing field gives false.
            if (featureTIEnableField != null && featureTIEnableField.Value)
            {
                _msgRepository.SendOptionMismatchMessage(featureTIEnableField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ConventionalSystem)]
        internal bool IsDVRSUsedInCpg(FeatureSetConstraints instance)
        {
            IListField systemTypeField = GetFieldWithChecking(instance._curRecord, RFConsts.CnvSysGeneralSystemType_A13262) as IListField;
            // Only a system type of ID_DVRS counts as used; every other type passes.
            if (systemTypeField != null && systemTypeField.Value == RFConsts.CnvSysGeneralSystemType_A13262_Lov.ID_DVRS.Key)
            {
                _msgRepository.SendOptionMismatchMessage(systemTypeField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_FIELD_VALUE_NOT_TO, "ID_DVRS"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.DVRSWide)]
        internal bool IsDVRSMSUUsedInCpg(FeatureSetConstraints instance)
        {
            IBoolField enableField = GetFieldWithChecking(instance._curRecord, RFConsts.RadErgoWideDigitalVehicularRepeaterSystemDVRSHardwareEnable_A7911) as IBoolField;
            // A set DVRS hardware flag on the DVRS-wide record counts as used.
            if (enableField != null && enableField.Value)
            {
                _msgRepository.SendOptionMismatchMessage(enableField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE,false));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.RadioWide)]
        internal bool IsDualRadioUsedInCpg(FeatureSetConstraints instance)
        {
            IListField selectionField = GetFieldWithChecking(instance._curRecord, RFConsts.RadWideDualRadioSelection_A42236) as IListField;            
            // Any selection other than ID_STANDALONERADIO counts as used, and the hint asks for
            // that value.
            if (selectionField != null && selectionField.Value != RFConsts.RadWideDualRadioSelection_A42236_Lov.ID_STANDALONERADIO.Key)
            {
                _msgRepository.SendOptionMismatchMessage(selectionField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_FIELD_VALUE_TO, "ID_STANDALONERADIO"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.Zones)]
        internal bool IsV24SoftwareEnabledInCpg(FeatureSetConstraints instance) {
            IListField fieldRsiMode = GetFieldWithChecking(instance._curRecord, RFConsts.ZoneChannelAssignmentRSIMode_A41831) as IListField;
            // Any RSI mode other than ID_DISABLED on the zone record counts as used.
            if (fieldRsiMode != null && fieldRsiMode.Value != RFConsts.ZoneChannelAssignmentRSIMode_A41831_Lov.ID_DISABLED.Key) {
                _msgRepository.SendOptionMismatchMessage(fieldRsiMode, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_FIELD_VALUE_TO, "ID_DISABLED"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ASTROConvPersonality)]
        internal bool IsFiregroundAccountabilitySoftwareInCpg(FeatureSetConstraints instance) {
            IListField fieldIncidentSignalType = GetFieldWithChecking(instance._curRecord, RFConsts.ConPerFeatureIncidentSignalingType_A41507) as IListField;
            // Only the personnel accountability signaling type counts; the hint says the field
            // must not have that value.
            if (fieldIncidentSignalType != null && fieldIncidentSignalType.Value == RFConsts.ConPerFeatureIncidentSignalingType_A41507_Lov.ID_PERSONNELACCOUNTABILITY.Key) {
                _msgRepository.SendOptionMismatchMessage(fieldIncidentSignalType, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_PERSONNELACCOUNTABILITY"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ConventionalSystem)]
        internal bool IsFiregroundAccountabilitySoftwareInCpg2(FeatureSetConstraints instance) {
            IRefField fieldPA = GetFieldWithChecking(instance._curRecord, RFConsts.CnvSysFeaturesPASelection_A42880) as IRefField;
            // A selected PA reference, one that passes IsUnqiueRecordIdentifier, counts as used.
            // The hint names ID_DISABLED with the NOT_TIP format.
            if (fieldPA != null && fieldPA.Value.IsUnqiueRecordIdentifier()) {
                _msgRepository.SendOptionMismatchMessage(fieldPA, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_DISABLED"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ASTRO25TrunkingSystem)]
        internal bool IsFiregroundAccountabilitySoftwareInCpg3(FeatureSetConstraints instance) {
            IRefField fieldPA = GetFieldWithChecking(instance._curRecord, RFConsts.TrkSysFeaturesPASelection_A42882) as IRefField;
            // Same test as the conventional variant, reading the trunking system's PA selection
            // field.
            if (fieldPA != null && fieldPA.Value.IsUnqiueRecordIdentifier()) {
                _msgRepository.SendOptionMismatchMessage(fieldPA, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_DISABLED"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ConventionalSystem)]
        internal bool IsExtendedDispatchEnabledInCpg(FeatureSetConstraints instance) {
            IBoolField fieldFeaturesExtendedDispatchEn = GetFieldWithChecking(instance._curRecord, RFConsts.CnvSysFeaturesExtendedDispatchEn_A37220) as IBoolField;
            // A set extended dispatch flag counts as used. A missing field gives false.
            if (fieldFeaturesExtendedDispatchEn != null && fieldFeaturesExtendedDispatchEn.Value)
            {
                _msgRepository.SendOptionMismatchMessage(fieldFeaturesExtendedDispatchEn, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.RadioProfiles)]
        internal bool IsExtremeNoiseReductionUsedInCpg(FeatureSetConstraints instance)
        {
            IListField intMicGeneralNLS = GetFieldWithChecking(instance._curRecord, RFConsts.RadProfAudioSettingsInternalMicGeneralNoiseReductionLevelSelection_A22292) as IListField;
            IListField extMicGeneralNLS = GetFieldWithChecking(instance._curRecord, RFConsts.RadProfAudioSettingsExternalMicGeneralNoiseReductionLevelSelection_A22291) as IListField;
            // The internal mic selection is tested before the external one. Only ID_XTREME1_SIDED
            // counts, and the first hit is the only one reported.
            if (intMicGeneralNLS != null && intMicGeneralNLS.Value == RFConsts.RadProfAudioSettingsInternalMicGeneralNoiseReductionLevelSelection_A22292_Lov.ID_XTREME1_SIDED.Key)
            {
                _msgRepository.SendOptionMismatchMessage(intMicGeneralNLS, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_XTREME1_SIDED"));
                return true;
            }
            // Each field is compared against the key from its own list, unlike the ID_AUTO test in
            // IsDINCPlusUsedInCpg.
            if (extMicGeneralNLS != null && extMicGeneralNLS.Value == RFConsts.RadProfAudioSettingsExternalMicGeneralNoiseReductionLevelSelection_A22291_Lov.ID_XTREME1_SIDED.Key)
            {
                _msgRepository.SendOptionMismatchMessage(extMicGeneralNLS, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_NOT_TIP, "ID_XTREME1_SIDED"));
                return true;
            }
            return false;
        }

        [MustHaveSets(RadioName.ASTROConvPersonality)]
        internal bool IsCnvTactRekeyUsedInCpg(FeatureSetConstraints instance)
        {
            IBoolField fieldTacticalRekeyOper = GetFieldWithChecking(instance._curRecord, RFConsts.CnvPerFeaturesTacticalRekeyEnable_A19309) as IBoolField;
            // A set tactical rekey flag counts as used. A missing field gives false.
            if (fieldTacticalRekeyOper != null && fieldTacticalRekeyOper.Value)
            {
                _msgRepository.SendOptionMismatchMessage(fieldTacticalRekeyOper, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.SET_BOOLFIELD_VALUE, false));
                return true;
            }
            return false;
        }
        [MustHaveSets(RadioName.ASTROConvPersonality)]
        internal bool IsDigitalToneSignalingOperationUsedInCpg1(FeatureSetConstraints instance)
        {
            // Both fields are fetched, so GetFieldWithChecking can throw for either, but only the
            // alerting tone reference decides the result.
            IRefField alertingToneField = GetFieldWithChecking(instance._curRecord, RFConsts.CnvPerFeaturesAstroAlertingToneTable) as IRefField;
            IListField rxSignalTypeField = GetFieldWithChecking(instance._curRecord, RFConsts.CnvPerRxOptionsRxVoiceSignalType_A9044) as IListField;
            // A selected alerting tone table, one that passes IsUnqiueRecordIdentifier, counts as
            // used. The hint points to "ID_Tone_Signaling_Disabled".
            if (alertingToneField != null && alertingToneField.Value.IsUnqiueRecordIdentifier()) {
                _msgRepository.SendOptionMismatchMessage(alertingToneField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_TIP, "ID_Tone_Signaling_Disabled"));
                return true;
            }
            return false;
        }
        [MustHaveSets(RadioName.ASTRO25TrunkingPersonality)]
        internal bool IsDigitalToneSignalingOperationUsedInCpg2(FeatureSetConstraints instance)
        {
            IRefField alertingToneField = GetFieldWithChecking(instance._curRecord, RFConsts.TrkPerFeaturesAstroAlertingToneTable) as IRefField;
            // The trunking personality variant reads only its own alerting tone reference and
            // sends the same hint on a hit.
            if (alertingToneField != null && alertingToneField.Value.IsUnqiueRecordIdentifier())
            {
                _msgRepository.SendOptionMismatchMessage(alertingToneField, instance._curOptionID, string.Format(CultureInfo.InvariantCulture, Message.DROPDOWNLIST_FIELD_VALUE_TIP, "ID_Tone_Signaling_Disabled"));
                return true;
            }
            return false;
        }
    }
}
