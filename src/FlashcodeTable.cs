using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;
using ASTRO.Utility;
using BL.Core.Interface;
using ASTRO_OptionIDs = Pritatro.CommonCPS.Server.CommonDBConstants.ASTRO_OptionIDs;

namespace ASTRO.ModelTiering.Special
{
    /// <summary>
    /// Maintain a Flash code table of all options.
    /// </summary>
    public class FlashcodeTable : IDisposable
    {
        private Flashcode fcode;
        private bool disposed;

        /// <summary>
        /// "redundant" member for V24 development
        /// </summary>
        private bool m_ordered;

        private bool isCallerPortable;
        private bool useCallerModel;

        private UtilityMack utilityMack;

        /// <summary>
        /// Constructor: The Code Plug Generator should not use this.
        /// </summary>
        /// <param name="productFamily"></param>
        public FlashcodeTable(CommonDBConstants.ProductFamily productFamily)
        {
            this.m_ordered = false;
            this.fcode = new Flashcode(productFamily);
            this.disposed = false;
        }

        /// <summary>
        /// This constructor fixes the radio type from the caller. The mobile and portable tests
        /// then ignore the model number, though it still decides whether the radio is Freon.
        /// </summary>
        internal FlashcodeTable(bool isPortable, bool ordered)
            : this(ordered)
        {
            isCallerPortable = isPortable;
            useCallerModel = true;
        }

        internal FlashcodeTable(bool ordered)
        {
            // The ordered flag is kept and passed to Flashcode.
            this.m_ordered = ordered;
            this.fcode = new Flashcode(this.m_ordered);
            this.disposed = false;
        }

        /// <summary>
        /// Expose a Flashcode object
        /// </summary>
        public Flashcode FLASHcode
        {
            get
            {
                return this.fcode;
            }
        }

        public void InitTable(string modelNumber)
        {
            // This must run before any IsMobileOrNoMVO, IsPortableOrNoMVO or IsFreon call below,
            // because those read the instance set here.
            this.utilityMack = GetUtilityMackInstance(modelNumber);


            // byte 1
            string option_SafetyMessage = string.Empty;
            // One layout variable is reused for each feature. The mobile and portable entries of
            // the same feature get the same layout object and therefore the same byte and bit.
            BL.Compile.Core.Ish.Layouts.FieldLayout trueFieldLayout = null;
            // This stays null throughout. Options given it carry no gating constraint, whereas the
            // others are gated by a FeatureSetConstraints check.
            OptionGatingConstraint gatingConstraint = null;
            
            option_SafetyMessage = "RadInfoLabtoolGeoFence_42325";
            // BoolFieldLayout takes the field name, then the code byte, then the bit within that
            // byte. Here that is byte 1, bit 5.
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("APX_Geofence", 1, 5);
            FeatureSetConstraints constraints = new FeatureSetConstraints();
            // Most features are added twice under different names, once for the mobile variant and
            // once for the portable one, with the same position and option ID. When there is no
            // model override and no model number, both tests can pass and both names end up in the
            // table.
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "GA01202",
                        61,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsGeofenceActivationUsedInCpg),
                        ASTRO_OptionIDs.OP_01202_Geofence_Standard_A38108));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "QA04447",
                        61,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsGeofenceActivationUsedInCpg),
                        ASTRO_OptionIDs.OP_01202_Geofence_Standard_A38108));
            }

            option_SafetyMessage = "RadInfoLabtoolH43G170TrunkedRadioTraceRemoteMonitor_37551";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Trunked_Radio_Trace_Remote_Monitor", 1, 4);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "G170",
                        18,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsTrunkedRadioTraceRemoteMonitorUsedInCpg),
                        ASTRO_OptionIDs.OP_00891_Trunked_Radio_Trace_Remote_Monitoring_A25150));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "H43",
                        18,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsTrunkedRadioTraceRemoteMonitorUsedInCpg),
                        ASTRO_OptionIDs.OP_00891_Trunked_Radio_Trace_Remote_Monitoring_A25150));
            }

            option_SafetyMessage = "RadInfoLabtoolG966OTAP_A22740";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Over_the_Air_Provisioning", 1, 3);
            // This option is added with no mobile or portable test, so it is present for every
            // radio type.
            fcode.Add(
                new Option(
                    "G996",
                    8,
                    option_SafetyMessage,
                    trueFieldLayout,
                    new OptionGatingConstraint(constraints.IsOtapUsedInCpg),
                    ASTRO_OptionIDs.OP_00193_Modem_Baseband_Control));

            if (this.IsPortableOrNoMVO())
            {
                option_SafetyMessage = "RadInfoLabtoolQA02006APX6000XE_A38951";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("APX6000XE", 1, 2);
                fcode.Add(
                    new Option(
                        "QA02006",
                        9,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraint,
                        ASTRO_OptionIDs.OP_01859_Consolette_Cont_Option));
            }

            if (this.IsMobileOrNoMVO())
            {
                option_SafetyMessage = "RadInfoLabtoolW12Preamp_A9671";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("RF_Preamp", 1, 1);
                fcode.Add(
                    new Option(
                        "W12",
                        10,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsPreAMPInCpg),
                        ASTRO_OptionIDs.OP_00450_7_800_MHz_P254_Option));
            }
            option_SafetyMessage = "RadInfoLabtoolQ806IMBE_A8191";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("ASTRO_Digital_Operation", 1, 0);
            // When an option has several constraints, they are passed as a list. Each constraint
            // in the list is a separate check built from FeatureSetConstraints.
            List<OptionGatingConstraint> gatingConstraints = new List<OptionGatingConstraint>
                {
                    new OptionGatingConstraint(constraints.IsDigitalIMBEUsedInCpg
                        ),
                    new OptionGatingConstraint(constraints.IsDigitalIMBEUsedInCpg_1
                        ),
                    new OptionGatingConstraint(constraints.IsDigitalIMBEUsedInCpg_2
                        )
                };
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "G806",
                        3,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_00345_P25_Common_Air_Interface));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "Q806",
                        3,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_00345_P25_Common_Air_Interface));
            }

            // byte 2
            option_SafetyMessage = "RadInfoLabtoolAstroAlertingOperHOption";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Tone Signaling", 2, 5);
            // gatingConstraints is reassigned here rather than cleared. The earlier list stays
            // attached to the options already added.
            gatingConstraints = new List<OptionGatingConstraint>
                {
                    new OptionGatingConstraint(constraints.IsDigitalToneSignalingOperationUsedInCpg1
                        ),
                    new OptionGatingConstraint(constraints.IsDigitalToneSignalingOperationUsedInCpg2)
                };
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "GA09000",
                        89,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_11285_Digital_Tone_Signaling_Operation));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "QA09000",
                        89,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_11285_Digital_Tone_Signaling_Operation));
            }

            option_SafetyMessage = "RadInfoLabtoolAuthentication_A37609";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("P25_Radio_Authentication", 2, 4);
            if (this.IsMobileOrNoMVO())
            {
            fcode.Add(
                new Option(
                    "GA01767",
                    17,
                    option_SafetyMessage,
                    trueFieldLayout,
                    gatingConstraint,
                    ASTRO_OptionIDs.OP_00150_Auth_3528_bit_Key));
            }
            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "QA01767",
                        17,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraint,
                        ASTRO_OptionIDs.OP_00150_Auth_3528_bit_Key));
            }

            option_SafetyMessage = "RadInfoLabtoolH868W968OtarAndMultikey_A8192";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("OTAR_with_Multikey", 2, 3);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "G298",
                        13,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsOtarMkeyUsedInCpg),
                        ASTRO_OptionIDs.OP_00132_Over_the_Air_Rekeying));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "Q498",
                        13,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsOtarMkeyUsedInCpg),
                        ASTRO_OptionIDs.OP_00132_Over_the_Air_Rekeying));
            }


            option_SafetyMessage = "RadInfoLabtoolH869W969Multikey_A8193";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Multikey_Id", 2, 2);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "W969",
                        14,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsMultikeyUsedInCpg),
                        ASTRO_OptionIDs.OP_01218_Multikey));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "H869",
                        14,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsMultikeyUsedInCpg),
                        ASTRO_OptionIDs.OP_01218_Multikey));
            }

            option_SafetyMessage = "RadInfoLabtoolQ52FEDFPPAndZoneClone_A8798";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Federal_Government_Front_Panel_Programming_Enhancement", 2, 1);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "GA00243",
                        15,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsFedFPPUsedInCpg),
                        ASTRO_OptionIDs.OP_FED_Front_Panel_Programming));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "Q52",
                        15,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsFedFPPUsedInCpg),
                        ASTRO_OptionIDs.OP_FED_Front_Panel_Programming));
            }

            if (this.IsMobileOrNoMVO())
            {
                option_SafetyMessage = "RadInfoLabtoolG138MotorcycleRadio_A24684";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Motorcycle_Radio", 2, 0);
                fcode.Add(
                    new Option(
                        "G138",
                        16,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsMotorcycleRadioUsedInCpg),
                        ASTRO_OptionIDs.OP_00107_G138_Motorcycle_Radio));
            }


            // This message is shared by every non-Freon primary band entry below, and each Freon
            // block sets it back when it ends. Each band is told apart by its value, not by its text.
            option_SafetyMessage = "RadInfoLabtoolPrimaryBands_A23987";
            if (this.IsMobileOrNoMVO())
            {
                
                // Freon models use a different byte 3 layout. The 7/800 MHz entry is a multi-bit
                // field and the other bands each take a single bit.
                if (this.IsFreon())
                {
                    // Byte 3 (1 byte)
                    // 7/800 MHz
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("Freon_7_800_MHz", TypeCode.Byte, 3, 4, 2);

                    // The extra integer after the position is the value this option must show at
                    // that position. Here 3 is required at position 78.
                    fcode.Add(
                        new Option(
                            "GA00244",
                            78,
                            3,
                            "RadInfoLabtoolQA00569_7800MHZ_A42596",
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_Freon_7_800MHZ));

                    option_SafetyMessage = "RadInfoLabtoolQA00570VHF_A37151";
                    // VHF
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Freon_VHF", 3, 0);
                    fcode.Add(
                        new Option(
                            "GA00306",
                            80,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_Freon_VHF));

                    option_SafetyMessage = "RadInfoLabtoolQA00571UHFRange1_A42594";
                    // UHF1
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Freon_UHF_Range_1", 3, 1);
                    fcode.Add(
                        new Option(
                            "GA00341",
                            81,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_Freon_UHF_R1));

                    option_SafetyMessage = "RadInfoLabtoolQA00572UHFRange2_A42595";
                    // UHF2
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Freon_UHF_Range_2", 3, 2);
                    fcode.Add(
                        new Option(
                            "GA00345",
                            82,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_Freon_UHF_R2));
                    option_SafetyMessage = "RadInfoLabtoolPrimaryBands_A23987";
                }

                // This condition is true for every non-Freon model and also for an empty model
                // number. An empty model is reported as Freon, so in that case both this block and
                // the Freon block above are added.
                if ((!this.IsFreon() && ! string.IsNullOrEmpty(modelNumber)) || string.IsNullOrEmpty(modelNumber))
                {
                    // Byte 3 (1 byte)
                    // 7/800 MHz
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("_7_800_MHz_Primary_Band", TypeCode.Byte, 3, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "GA00244",
                            23,
                            1,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00225_7_800_MHz_Primary));
                    // VHF MP
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("VHF_MP_Primary_Band", TypeCode.Byte, 3, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "GA00306",
                            23,
                            2,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00229_V40MP_Primary));
                    // VHF HP
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("VHF_HP_Primary_Band", TypeCode.Byte, 3, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "GA00307",
                            23,
                            3,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00230_V40HP_Primary));
                    // UHF R1 MP
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("UHF_R1_MP_Primary_Band", TypeCode.Byte, 3, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "GA00341",
                            23,
                            4,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00233_U40MP_Primary));
                    // UHF R1 HP
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("UHF_R1_HP_Primary_Band", TypeCode.Byte, 3, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "GA00342",
                            23,
                            5,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00234_U40HP_Primary));
                    // UHF R2 MP
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("UHF_R2_MP_Primary_Band", TypeCode.Byte, 3, 4, 5); // b4:b5
                    // UHF R2 uses the value 8 at position 23, while 900 MHz uses 6. The values are
                    // not assigned in line order, so each one has to be checked against its own
                    // constant.
                    fcode.Add(
                        new Option(
                            "GA00345",
                            23,
                            8,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00235_U80_Primary));
                    // 900MHz
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("_900MHZ_ID", TypeCode.Byte, 3, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "GA00969",
                            23,
                            6,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_01191_900MHz9));
                }
            }

            if (this.IsPortableOrNoMVO())
            {
                if (this.IsFreon())
                {
                    // Byte 3 (1 byte)
                    // 7/800 MHz
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("Freon_7_800_MHz", TypeCode.Byte, 3, 4, 2);

                    fcode.Add(
                        new Option(
                            "QA00569",
                            78,
                            3,
                            "RadInfoLabtoolQA00569_7800MHZ_A42596",
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_Freon_7_800MHZ));

                    option_SafetyMessage = "RadInfoLabtoolQA00570VHF_A37151";
                    // VHF
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Freon_VHF", 3, 0);
                    fcode.Add(
                        new Option(
                            "QA00570",
                            80,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_Freon_VHF));
                    option_SafetyMessage = "RadInfoLabtoolQA00571UHFRange1_A42594";
                    // UHF1
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Freon_UHF_Range_1", 3, 1);
                    fcode.Add(
                        new Option(
                            "QA00571",
                            81,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_Freon_UHF_R1));
                    option_SafetyMessage = "RadInfoLabtoolQA00572UHFRange2_A42595";
                    // UHF2
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Freon_UHF_Range_2", 3, 2);
                    fcode.Add(
                        new Option(
                            "QA00572",
                            82,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_Freon_UHF_R2));

                    option_SafetyMessage = "RadInfoLabtool900MHzEnable_A42570";
                    // 900 MHz
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Freon_900_MHz", 3, 5);
                    fcode.Add(
                        new Option(
                            "QA03056",
                            87,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_Freon_900_MHz));
                    option_SafetyMessage = "RadInfoLabtoolPrimaryBands_A23987";
                }

                // Portables follow the same Freon or empty-model rule as mobiles. The difference
                // is that the portable list also includes the 800/900 MHz mixed band, which takes
                // the value 7.
                if ((!this.IsFreon() && !string.IsNullOrEmpty(modelNumber)) || string.IsNullOrEmpty(modelNumber))
                {
                    // Byte 3 (1 byte)
                    // 7/800 MHz
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("_7_800_MHz_Primary_Band", TypeCode.Byte, 3, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "QA00569",
                            23,
                            1,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00225_7_800_MHz_Primary));
                    // VHF
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("VHF_Primary_Band", TypeCode.Byte, 3, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "QA00570",
                            23,
                            2,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00226_VHF_Primary));
                    // UHF R1
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("UHF_Range_1_Primary_Band", TypeCode.Byte, 3, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "QA00571",
                            23,
                            4,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00227_UHF_R1_Primary));
                    // UHF R2
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("UHF_Range_2_Primary_Band", TypeCode.Byte, 3, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "QA00572",
                            23,
                            8,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00228_UHF_R2_Primary));
                    // 800/900MHz Mixed Band
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("_800_900MHz_ID", TypeCode.Byte, 3, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "QA04832",
                            23,
                            7,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_01966_800_900MHZ9));
                    // 900MHz
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("_900MHZ_ID", TypeCode.Byte, 3, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "QA03056",
                            23,
                            6,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_01191_900MHz9));
                }

            }

            // The secondary bands reuse the value scheme of the primary bands, at position 25 and
            // byte 4, bits 4 to 5.
            option_SafetyMessage = "RadInfoLabtoolSecondaryBands_A23988";

            if (this.IsMobileOrNoMVO())
            {
                // Freon models use byte 4 for single-bit options, Wi-Fi and AES, instead of the
                // secondary band field.
                if (this.IsFreon())
                {
                    // WiFiCapability: Byte 4: b5[0-Absent, 1-Present]
                    option_SafetyMessage = "RadInfoLabtoolWiFiCapability_42549";
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("WiFi_Capability", 4, 5);
                    fcode.Add(
                        new Option(
                            "GA09001",
                            77,
                            option_SafetyMessage,
                            trueFieldLayout,
                            new OptionGatingConstraint(constraints.IsWifiCapabilityUsedInCpg),
                            ASTRO_OptionIDs.OP_11286_Wi_Fi_Capability));

                    // SW AES Option: Byte 4: b3[0-Absent, 1-Present]
                    option_SafetyMessage = "RadInfoLabtoolSWAES_A43013";
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Advanced_Encryption_Standard", 4, 3);
                    fcode.Add(
                        new Option(
                            "GA01574",
                            88,
                            option_SafetyMessage,
                            trueFieldLayout,
                            new OptionGatingConstraint(constraints.IsAESUsedInCpg),
                            ASTRO_OptionIDs.OP_11287_Advanced_Encryption_Standard));
                    option_SafetyMessage = "RadInfoLabtoolSecondaryBands_A23988";
                }

                if ((!this.IsFreon() && !string.IsNullOrEmpty(modelNumber)) || string.IsNullOrEmpty(modelNumber))
                {
                    // Byte 4 //

                    // 7/800 MHz
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("_7_800_MHz_Secondary_Band", TypeCode.Byte, 4, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "GA00225",
                            25,
                            1,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00244));
                    // VHF MP
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("VHF_MPZ_Secondary_Band", TypeCode.Byte, 4, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "GA00308",
                            25,
                            2,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00248));
                    // VHF HP
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("VHF_HP_Secondary_Band", TypeCode.Byte, 4, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "GA00309",
                            25,
                            3,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00249));
                    // UHF R1 MP
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("UHF_R1_MP_Secondary_Band", TypeCode.Byte, 4, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "GA00343",
                            25,
                            4,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00252));
                    // UHF R1 HP
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("UHF_R1_HP_Secondary_Band", TypeCode.Byte, 4, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "GA00344",
                            25,
                            5,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00253));
                    // UHF R2 MP
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("UHF_R2_MP_Secondary_Band", TypeCode.Byte, 4, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "GA00346",
                            25,
                            8,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00254));
                }
            }
            if (this.IsPortableOrNoMVO())
            {
                if (this.IsFreon())
                {
                    // WiFiCapability: Byte 4: b5[0-Absent, 1-Present]
                    option_SafetyMessage = "RadInfoLabtoolWiFiCapability_42549";
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("WiFi_Capability", 4, 5);
                    fcode.Add(
                        new Option(
                            "QA09001",
                            77,
                            option_SafetyMessage,
                            trueFieldLayout,
                            new OptionGatingConstraint(constraints.IsWifiCapabilityUsedInCpg),
                            ASTRO_OptionIDs.OP_11286_Wi_Fi_Capability));

                    // SW AES Option: Byte 4: b3[0-Absent, 1-Present]
                    option_SafetyMessage = "RadInfoLabtoolSWAES_A43013";
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Advanced_Encryption_Standard", 4, 3);
                    fcode.Add(
                        new Option(
                            "QA06653",
                            88,
                            option_SafetyMessage,
                            trueFieldLayout,
                            new OptionGatingConstraint(constraints.IsAESUsedInCpg),
                            ASTRO_OptionIDs.OP_11287_Advanced_Encryption_Standard));

                    // DINC Plus: Byte 4: b2[0-Absent, 1-Present]
                    option_SafetyMessage = "RadInfoLabtoolDINCPlusAudio_42670";
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Adaptive_Noise_Suppression", 4, 2);
                    // This option also uses position 25, the same position as the secondary band
                    // values. It is only added for Freon portables, while the secondary band
                    // entries are added for non-Freon models, so the two meet only when the model
                    // number is empty.
                    fcode.Add(
                        new Option(
                            "QA09006",
                            25,
                            option_SafetyMessage,
                            trueFieldLayout,
                            new OptionGatingConstraint(constraints.IsDINCPlusUsedInCpg),
                            ASTRO_OptionIDs.OP_11288_Adaptive_Noise_Suppression));
                    option_SafetyMessage = "RadInfoLabtoolSecondaryBands_A23988";
                }

                if ((!this.IsFreon() && !string.IsNullOrEmpty(modelNumber)) || string.IsNullOrEmpty(modelNumber))
                {
                    // Byte 4 //
                    // 7/800 MHz
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("_7_800_MHz_Secondary_Band", TypeCode.Byte, 4, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "QA00573",
                            25,
                            1,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00244));
                    // VHF
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("VHF_Secondary_Band", TypeCode.Byte, 4, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "QA00574",
                            25,
                            2,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00245));
                    // UHF R1
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("UHF_Range_1_Secondary_Band", TypeCode.Byte, 4, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "QA00575",
                            25,
                            4,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00246));
                    // UHF R2
                    trueFieldLayout = new BL.Compile.Core.Ish.Layouts.IntFieldLayout("UHF_Range_2_Secondary_Band", TypeCode.Byte, 4, 4, 5); // b4:b5
                    fcode.Add(
                        new Option(
                            "QA00576",
                            25,
                            8,
                            option_SafetyMessage,
                            trueFieldLayout,
                            gatingConstraint,
                            ASTRO_OptionIDs.OP_00247));
                }
            }
            if (this.IsMobileOrNoMVO())
            {
                // Byte 5
                option_SafetyMessage = "RadInfoLabtoolRSIData_42491";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("RSI_Data", 5, 5);
                fcode.Add(
                    new Option(
                        "GA01267",
                        76,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraint,
                        ASTRO_OptionIDs.OP_11283_RSI_Data));
            }

            if (this.IsPortableOrNoMVO())
            {
                // Byte 5
                option_SafetyMessage = "RadInfoLabtoolQA01768EnhancedZoneBank_A37209";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Enhanced_Zone_Bank", 5, 4);
                fcode.Add(
                    new Option(
                        "QA01768",
                        32,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsEnhancedZoneBankUsedInCpg),
                        ASTRO_OptionIDs.OP_00002_Enhanced_Zone_Bank));
            }

            option_SafetyMessage = "RadInfoLabtoolQA01648ASKEnable_A37150";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("ASK_Enable", 5, 3);
            fcode.Add(
                new Option(
                    "QA01648",
                    70,
                    option_SafetyMessage,
                    trueFieldLayout,
                    gatingConstraint,
                    ASTRO_OptionIDs.OP_01646_Support_for_the_Advanced_System_Key_Loading_and_Management_Subscriber_Encryption_Feature));
            
            option_SafetyMessage = "RadInfoLabtoolQA01749LegacySWEnable_A37151";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Legacy_SW_System_Key_Enable", 5, 2);
            fcode.Add(
                new Option(
                    "QA01749",
                    71,
                    option_SafetyMessage,
                    trueFieldLayout,
                    gatingConstraint,
                    ASTRO_OptionIDs.OP_01747_Support_for_Legacy_SW_Keys));
            
            if (this.IsPortableOrNoMVO())
            {
                option_SafetyMessage = "RadInfoLabtoolBluetooth_A37042";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Bluetooth_Id", 5, 1);
                fcode.Add(
                    new Option(
                        "QA00583",
                        33,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsBluetoothUsedInCpg),
                        ASTRO_OptionIDs.OP_01135_Bluetooth_HID));
            }

            option_SafetyMessage = "RadInfoLabtoolDualBandEnable_A23986";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Enable_Dual_Band_Operation", 5, 0);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "GA00579",
                        31,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraint,
                        ASTRO_OptionIDs.OP_00257_Dual_Band_Operation));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "QA00579",
                        31,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraint,
                        ASTRO_OptionIDs.OP_00257_Dual_Band_Operation));
            }

            // Byte 6
            option_SafetyMessage = "RadInfoLabtoolGroupServices_42787";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Group_Services", 6, 5);
            gatingConstraints = new List<OptionGatingConstraint>
                {
                    new OptionGatingConstraint(constraints.IsGroupServicesUsedInCpg1
                        ),
                    new OptionGatingConstraint(constraints.IsGroupServicesUsedInCpg2
                        ),
                    new OptionGatingConstraint(constraints.IsGroupServicesUsedInCpg3
                        ),
                    new OptionGatingConstraint(constraints.IsGroupServicesUsedInCpg4)
                };
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "GA09008",
                        83,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_11284_Group_Services_Operation));
            }
            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "QA09008",
                        83,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_11284_Group_Services_Operation));
            }

            option_SafetyMessage = "RadInfoLabtoolH46G683OneTouchStatusMsg_37658";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("One_Touch_Status_Message", 6, 4);
            gatingConstraints = new List<OptionGatingConstraint>
                {
                    new OptionGatingConstraint(constraints.IsOneTouchUsedInCpg
                        ),
                    new OptionGatingConstraint(constraints.IsOneTouchUsedInCpg_1
                        ),
                    new OptionGatingConstraint(constraints.IsOneTouchUsedInCpg_2
                        ),
                    new OptionGatingConstraint(constraints.IsOneTouchUsedInCpg_3
                        ),
                    new OptionGatingConstraint(constraints.IsOneTouchUsedInCpg_4
                        ),
                    new OptionGatingConstraint(constraints.IsOneTouchUsedInCpg_5
                        ),
                    new OptionGatingConstraint(constraints.IsOneTouchUsedInCpg_6)
                };

            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "G683",
                        30,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_00002_Single_Button_Signaling_SBS));
            }
            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "H46",
                        30,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_00002_Single_Button_Signaling_SBS));
            }

            option_SafetyMessage = "RadInfoLabtoolH38G51Smartzone_A8185";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("SMARTZONE_Systems_Operation", 6, 3);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "G51",
                        1,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsSmartzoneUsedInCpg),
                        ASTRO_OptionIDs.OP_00384_Smartzone));
            }
            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "H38",
                        1,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsSmartzoneUsedInCpg),
                        ASTRO_OptionIDs.OP_00384_Smartzone));
            }

            option_SafetyMessage = "RadInfoLabtoolH37G50Smartnet_A8184";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("SMARTNET_Systems_Operation", 6, 2);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "G50",
                        2,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsSmartnetUsedInCpg),
                        ASTRO_OptionIDs.OP_00381_Smartnet));
            }
            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "H37",
                        2,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsSmartnetUsedInCpg),
                        ASTRO_OptionIDs.OP_00381_Smartnet));
            }

            // Man down is added once under a single name whenever either radio type applies. It is
            // not split into mobile and portable entries.
            if(this.IsPortableOrNoMVO() || this.IsMobileOrNoMVO())
            {
                option_SafetyMessage = "RadInfoLabtoolManDown_A40006";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Man_Down_Operation", 6, 1);
                fcode.Add(
                    new Option(
                        "QA01843",
                        38,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsManDownUsedInCpg),
                        ASTRO_OptionIDs.OP_01841_ManDown));
            }

            option_SafetyMessage = "RadInfoLabtoolQA01771GA01771EnhancementLev2_37660";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Enhancement_Level_2", 6, 0);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "GA01771",
                        35,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraint,
                        ASTRO_OptionIDs.OP_01770_Level_2));
            }
            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "QA01771",
                        35,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraint,
                        ASTRO_OptionIDs.OP_01770_Level_2));
            }

            // Byte 7
            option_SafetyMessage = "RadInfoLabtoolMotoVMLDataModemTethering_A42852";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Pritatro_VML_Data_Modem_Tethering", 7, 5);
            // This option is also added once under one name for both radio types.
            if (this.IsPortableOrNoMVO() || this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "GA01545",
                        84,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsMotoVMLModemTetheringUsedInCpg),
                        ASTRO_OptionIDs.OP_01542_Pritatro_VML_Data_Modem_Tethering));
            }

            option_SafetyMessage = "RadInfoLabtoolQ667G193ADPSW_38631";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Advanced_Digital_Privacy_Software", 7, 4);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "G193",
                        12,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsADPSwUsedInCpg),
                        ASTRO_OptionIDs.OP_00104_G193_Advanced_Digital_Privacy_Software));
            }
            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "Q667",
                        12,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsADPSwUsedInCpg),
                        ASTRO_OptionIDs.OP_00104_G193_Advanced_Digital_Privacy_Software));
            }

            option_SafetyMessage = "RadInfoLabtoolQ507G507FCCMANDATE_A38198";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("_125_kHz_FCC_Mandate", 7, 3);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "G507",
                        19,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraint,
                        ASTRO_OptionIDs.OP_00134_G507_125kHz_Spacing));
            }
            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "Q507",
                        19,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraint,
                        ASTRO_OptionIDs.OP_00134_G507_125kHz_Spacing));
            }

            option_SafetyMessage = "RadInfoLabtoolH04ConvTacticalRekey_35710";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Conventional_Tactical_Rekey", 7, 2);
            // This option has no radio-type test and is always added.
            fcode.Add(
                new Option(
                    "H04",
                    39,
                    option_SafetyMessage,
                    trueFieldLayout,
                    new OptionGatingConstraint(constraints.IsCnvTactRekeyUsedInCpg),
                    ASTRO_OptionIDs.OP_00136_Rekeying_the_secure_radio));

            option_SafetyMessage = "RadioInfoLabtoolExtremeNoiseReduction_A37723";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Extreme_Noise_Reduction", 7, 1);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "GA01833",
                        37,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsExtremeNoiseReductionUsedInCpg),
                        ASTRO_OptionIDs.OP_01829_Extreme_Noise_Reduction));
            }
            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "QA01833",
                        37,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsExtremeNoiseReductionUsedInCpg),
                        ASTRO_OptionIDs.OP_01829_Extreme_Noise_Reduction));
            }
            option_SafetyMessage = "RadioInfoLabToolQA00631DvrsPsuActivation_A40166";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("DVRS_PSU_Activation", 7, 0);
            fcode.Add(
                new Option(
                    "QA00631",
                    40,
                    option_SafetyMessage,
                    trueFieldLayout,
                    new OptionGatingConstraint(constraints.IsDVRSUsedInCpg),
                    ASTRO_OptionIDs.OP_00665_Digital_Vehicle_Repeater_Solution_DVRS));

            // Byte 8
            if (this.IsPortableOrNoMVO())
            {
                option_SafetyMessage = "RadInfoLabtoolLTEOperation_A41923";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("LTE_Operation", 8, 4);
                fcode.Add(
                    new Option(
                        "QA03344",
                        73,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsLTEUsedInCpg),
                        ASTRO_OptionIDs.OP_11280_LTE_Operation));
            }

            if (this.IsMobileOrNoMVO())
            {
                option_SafetyMessage = "RadioInfoLabToolGA00631DvrsMsuOperation_A41827";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("DVRS_MSU_Operation", 8, 3);
                fcode.Add(
                    new Option(
                        "GA00631",
                        41,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsDVRSMSUUsedInCpg),
                       ASTRO_OptionIDs.OP_01832_Digital_Vehicle_Repeater_Solution_Mobile_Station_Unit_DVRS_MSU));
            }

            if (this.IsMobileOrNoMVO())
            {
            option_SafetyMessage = "RadInfoLabtoolExtendedDispatch_A38638";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Extended_Dispatch_Enable", 8, 2);
            fcode.Add(
                new Option(
                    "GA00469",
                    36,
                    option_SafetyMessage,
                    trueFieldLayout,
                    new OptionGatingConstraint(constraints.IsExtendedDispatchEnabledInCpg),
                    ASTRO_OptionIDs.OP_00228_Extended_Dispatch));
            }

            option_SafetyMessage = "RadInfoLabtoolQA01770GA01770EnhancementLev1_38632";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Enhancement_Level_1", 8, 1);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "GA01770",
                        48,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraint,
                        ASTRO_OptionIDs.OP_01769_Level_1));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "QA01770",
                        48,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraint,
                        ASTRO_OptionIDs.OP_01769_Level_1));
            }

            option_SafetyMessage = "RadInfoLabtoolGPSActivation_A23983";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("GPS_Activation", 8, 0);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "GA00229",
                        47,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsGPSActivationUsedInCpg),
                        ASTRO_OptionIDs.OP_00256_GPS_Activation));
            }
            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "QA00782",
                        47,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsGPSActivationUsedInCpg),
                        ASTRO_OptionIDs.OP_00256_GPS_Activation));
            }

            // Byte 9
            option_SafetyMessage = "RadInfoLabtoolMissionCriticalGeofencing_A43013";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Mission_Critical_Geofence", 9, 5);
            gatingConstraints = new List<OptionGatingConstraint>
                {
                    new OptionGatingConstraint(constraints.IsMissionCriticalGeofenceUsedInCpg_1
                        ),
                    new OptionGatingConstraint(constraints.IsMissionCriticalGeofenceUsedInCpg_2)
                };
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "GA09012",
                        85,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_53112_Mission_Critical_Geofence));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "QA09012",
                        85,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_53112_Mission_Critical_Geofence));
            }

            option_SafetyMessage = "EnhancedDataOperation_42024";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Enhanced_Data_Operation", 9, 4);
            fcode.Add(
                new Option(
                    "QA03399",
                    56,
                    option_SafetyMessage,
                    trueFieldLayout,
                    gatingConstraint,
                    ASTRO_OptionIDs.OP_01407_Enhanced_Data));

            if (this.IsMobileOrNoMVO())
            {
                option_SafetyMessage = "RadInfoLabtoolV24Software_A41828";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("V24_Software_Enable", 9, 3);
                fcode.Add(
                    new Option(
                        "GA00898",
                        55,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsV24SoftwareEnabledInCpg),
                        ASTRO_OptionIDs.OP_01864_Bail_Out_Software));
            }

            option_SafetyMessage = "RadInfoLabtoolQA02751APXLiRadioTrigger_A41197";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("APX_Lite_Option", 9, 2);
            fcode.Add(
                new Option(
                    "QA02751",
                    7,
                    option_SafetyMessage,
                    trueFieldLayout,
                    gatingConstraint,
                    ASTRO_OptionIDs.OP_01521_APX_700));

            option_SafetyMessage = "RadInfoLabtoolQA02811TrkSingleSysTrigger_A41198";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("P_9600_or_3600_Single_System_Trigger", 9, 1);
            fcode.Add(
                new Option(
                    "QA02811",
                    52,
                    option_SafetyMessage,
                    trueFieldLayout,
                    gatingConstraint,
                    ASTRO_OptionIDs.OP_01712_P25_3600_Trunked_Operation));

            option_SafetyMessage = "RadInfoLabtoolQ947W947APCOPacketData_8804";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Packet_Data_Interface", 9, 0);
            gatingConstraints = new List<OptionGatingConstraint>
                {
                    new OptionGatingConstraint(constraints.IsDataUsedInCpg
                        ),
                    new OptionGatingConstraint(constraints.IsDataUsedInCpg_1)
                };
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "W947",
                        53,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_00077_Data_Interface));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "Q947",
                        53,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_00077_Data_Interface));
            }

            // Byte 10
            if (this.IsPortableOrNoMVO() || this.IsMobileOrNoMVO())
            {
                option_SafetyMessage = "RadInfoLabtoolThirdPartyModemTethering_A43043";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Third_Party_Data_Modem_Tethering", 10, 5);
                fcode.Add(
                    new Option(
                        "GA09011",
                        86,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsThirdPartyModemTetheringUsedInCpg),
                        ASTRO_OptionIDs.OP_11290_Third_Party_Modem_Tethering));
            }

            option_SafetyMessage = "RadInfoLabtool00982SiteSelAlertForP25_42052";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Site_Selectable_Alert_For_P25_Trunking", 10, 3);
            if (this.IsMobileOrNoMVO())
            {
            fcode.Add(
                new Option(
                    "GA00982",
                    72,
                    option_SafetyMessage,
                    trueFieldLayout,
                    new OptionGatingConstraint(constraints.IsSiteSelAlertInCpg),
                    ASTRO_OptionIDs.OP_11282_Site_Selectable_Alert_For_P25_Trunking));
            }
            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "QA00982",
                        72,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsSiteSelAlertInCpg),
                        ASTRO_OptionIDs.OP_11282_Site_Selectable_Alert_For_P25_Trunking));
            }

            option_SafetyMessage = "RadInfoLabtoolQ173G173Omnilink_A8788";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("SMARTZONE_OMNILINK_Multizone_Operation", 10, 2);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "G173",
                        4,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsOmnilinkUsedInCpg),
                        ASTRO_OptionIDs.OP_00490_Smartzone_OmniLink));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "Q173",
                        4,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsOmnilinkUsedInCpg),
                        ASTRO_OptionIDs.OP_00490_Smartzone_OmniLink));
            }

            option_SafetyMessage = "RadInfoLabtoolQ387G387ConvVoteScan_A8795";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Conventional_Voting_Scan", 10, 1);
            gatingConstraints = new List<OptionGatingConstraint>
                {
                    new OptionGatingConstraint(constraints.IsVotingScanUsedInCpg
                        ),
                    new OptionGatingConstraint(constraints.IsVotingScanUsedInCpg_1)
                };
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "G387",
                        57,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_00187_Voting_Scan));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "Q387",
                        57,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_00187_Voting_Scan));
            }

            option_SafetyMessage = "RadInfoLabtoolQ53NonFEDFPPAndZoneClone_A8799";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("FCC_Conventional_Front_Panel_Programming", 10, 0);
            if (this.IsMobileOrNoMVO())
            {
            fcode.Add(
                new Option(
                    "G53",
                    58,
                    option_SafetyMessage,
                    trueFieldLayout,
                    new OptionGatingConstraint(constraints.IsNonFedFPPUsedInCpg),
                    ASTRO_OptionIDs.OP_00374_Non_Fed_Front_Panel_Programming));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "Q53",
                        58,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsNonFedFPPUsedInCpg),
                        ASTRO_OptionIDs.OP_00374_Non_Fed_Front_Panel_Programming));
            }
            // Byte 11
            if (this.IsPortableOrNoMVO() & this.IsFreon())
            {
                option_SafetyMessage = "RadInfoLabtoolNightVisionGoggle_43542";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Night_Vision_Goggle", 11, 5);
                fcode.Add(
                    new Option(
                        "QA06985",
                        97,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsNightVisionGoggleUsedInCpg),
                        ASTRO_OptionIDs.OP_11291_Night_Vision_Goggle));
            }

            if (this.IsMobileOrNoMVO())
            {
                option_SafetyMessage = "RadInfoLabtoolDualRadioOperation_A42245";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Dual_Radio_Operation", 11, 4);
                fcode.Add(
                    new Option(
                        "GA01058",
                        74,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsDualRadioUsedInCpg),
                        ASTRO_OptionIDs.OP_11281_Dual_Radio_Operation));
            }

            option_SafetyMessage = "RadInfoLabtoolQ361G361APCOTrunking_A8794";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("ASTRO_25_9600_Baud_Trunking_Systems_Operation", 11, 3);
            if (this.IsMobileOrNoMVO())
            {
            fcode.Add(
                new Option(
                    "G361",
                    5,
                    option_SafetyMessage,
                    trueFieldLayout,
                    new OptionGatingConstraint(constraints.Is9600UsedInCpg),
                    ASTRO_OptionIDs.OP_00361_APCO_25_Trunking));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "Q361",
                        5,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.Is9600UsedInCpg),
                        ASTRO_OptionIDs.OP_00361_APCO_25_Trunking));
            }

            // Position 61 is also used by the geofence options in byte 1. Lookups by position
            // return every option registered there.
            if (this.IsPortableOrNoMVO())
            {
                option_SafetyMessage = "RadInfoLabtoolCollaborativePhase1_A41683";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Collaborative_Phase_1", 11, 2);
                fcode.Add(
                    new Option(
                        "QA03176",
                        61,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraint,
                        ASTRO_OptionIDs.OP_01136_Collaborative_Phase_I));
            }

            option_SafetyMessage = "RadInfoLabtoolH02EncryTacticalInhibit_A41560";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Encrypted_Tactical_Inhibit", 11, 1);
            fcode.Add(
                new Option(
                    "H02",
                    62,
                    option_SafetyMessage,
                    trueFieldLayout,
                    new OptionGatingConstraint(constraints.IsEncryptedTacticalInhibitUsedInCpg),
                    ASTRO_OptionIDs.OP_01716_Encrypted_Tactical_Inhibit));
            
            option_SafetyMessage = "RadInfoLabtoolTDMAOperation_A23984";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("TDMA_Operation", 11, 0);
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "GA00580",
                        63,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsTDMAUsedInCpg),
                        ASTRO_OptionIDs.OP_00260_TDMA_Dual_Mode));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "QA00580",
                        63,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsTDMAUsedInCpg),
                        ASTRO_OptionIDs.OP_00260_TDMA_Dual_Mode));
            }

            // byte 12
            if (this.IsPortableOrNoMVO())
            {
                // EVPN
                option_SafetyMessage = "RadInfoLabtoolEncryptedVPNGateway_42279";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Encrypted_VPN_Gateway", 12, 4);
                fcode.Add(
                    new Option(
                        "QA03986",
                        75,
                        option_SafetyMessage,
                        trueFieldLayout,
                        new OptionGatingConstraint(constraints.IsEnVPNGatewayUsedInCpg),
                        ASTRO_OptionIDs.OP_11289_Encrypted_VPN_Gateway));

                option_SafetyMessage = "RadInfoLabtoolP25CommonAirInterface_A42122";
                trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("P25_Common_Air_Interface", 12, 3);
                // Position 56 is shared with the Enhanced Data option in byte 9.
                fcode.Add(
                    new Option(
                        "QA03768",
                        56,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraint,
                        ASTRO_OptionIDs.OP_01410_P25_Common_Air_Interface));
            }

            option_SafetyMessage = "RadInfoLabtoolG857SOLNERELEmRxTxToneSet_A41509";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("SOLNEREL_Emergency_Rx_Tx_Tone_Set", 12, 2);
            fcode.Add(
                new Option(
                    "G857",
                    67,
                    option_SafetyMessage,
                    trueFieldLayout,
                    gatingConstraint,
                     ASTRO_OptionIDs.OP_01816_SOLNEREL_Emergency_Rx_Tx_Tone_Set));

            if (this.IsPortableOrNoMVO())
            {
            option_SafetyMessage = "RadInfoLabtoolFrontDisplayFullKeypad_A23985";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Front_Display_and_Full_Keypad", 12, 1);
            fcode.Add(
                new Option(
                    "QA00577",
                    68,
                    option_SafetyMessage,
                    trueFieldLayout,
                    gatingConstraint,
                    ASTRO_OptionIDs.OP_00258_Display_And_Keypads_Operation));
            }

            option_SafetyMessage = "RadInfoLabtoolQ445FiregroundSupport_A8796";
            trueFieldLayout = new BL.Compile.Core.Ish.Layouts.BoolFieldLayout("Personnel_Accountability_Software", 12, 0);
            gatingConstraints = new List<OptionGatingConstraint>
                {
                    new OptionGatingConstraint(constraints.IsFiregroundAccountabilitySoftwareInCpg
                        ),
                    new OptionGatingConstraint(constraints.IsFiregroundAccountabilitySoftwareInCpg2
                        ),
                    new OptionGatingConstraint(constraints.IsFiregroundAccountabilitySoftwareInCpg3)
                };
            if (this.IsMobileOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "G445",
                        69,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_00096_Radio_Bail_Out_Software));
            }

            if (this.IsPortableOrNoMVO())
            {
                fcode.Add(
                    new Option(
                        "Q445",
                        69,
                        option_SafetyMessage,
                        trueFieldLayout,
                        gatingConstraints,
                        ASTRO_OptionIDs.OP_00096_Radio_Bail_Out_Software));
            }
        }


        /// <summary>
        /// Create a UtilityMack object for the model number passed in.This returned object will be used to 
        /// get option flags like IsFreon, IsPortable and IsMobile.
        /// </summary>
        /// <param name="modelNumber">Model passed in by the caller. This may or may not be the model of the base radio.</param>
        /// <returns></returns>
        private UtilityMack GetUtilityMackInstance(string modelNumber)
        {
            // The returned instance drives every IsMobile, IsPortable and IsFreon test that
            // InitTable makes. It is replaced each time InitTable runs.
            UtilityMack tempInstance = new UtilityMack();
            string radioType = string.Empty;
            // With no model number, the radio type is left open. Flag value 2 is passed below and
            // neither "MOBILE" nor "PORTABLE" is chosen.
            if (string.IsNullOrEmpty(modelNumber))
            {
                radioType = string.Empty;
            }
            else
            {
                // Any model the portable check rejects is treated as mobile. There is no separate
                // "unknown" result once a model number is given.
                if (!ASTRO.RadioFeatures.Utility.UtilityMack.IsPortable(modelNumber))
                {
                    radioType = "MOBILE";
                }
                else
                {
                    radioType = "PORTABLE";
                }
            }

            // The comparison is done on the upper-cased text, but only the two literal values set
            // just above can reach it.
            if (radioType.ToUpperInvariant() == "MOBILE")
            {
                // The flag values used are 1 for mobile, 0 for portable and 2 for a model that was
                // not given.
                tempInstance.ReinitializeAndSetFlagsBasedOnModel(1);
            }
            else if (radioType.ToUpperInvariant() == "PORTABLE")
            {
                tempInstance.ReinitializeAndSetFlagsBasedOnModel(0);
            }
            else
            {
                tempInstance.ReinitializeAndSetFlagsBasedOnModel(2);
            }

            if (!string.IsNullOrEmpty(modelNumber))
            {
                tempInstance.IsFreon = Utility.Cache.IsFreonModel(modelNumber);
            }
            else // if called with an empty model number, assume the strongest conditions(i.e. assume Freon is present)
            {
                // Treating an empty model as Freon matters together with the band blocks in
                // InitTable. With an empty model, both the Freon and the non-Freon band options
                // are added, so the table covers every layout.
                tempInstance.IsFreon = true;
            }

            return tempInstance;
        }

        /// <summary>
        /// Get a space separated list of options(space-prefixed) at the position provided.
        /// </summary>
        /// <param name="bytePos">The byte position of the options to check for</param>
        /// <param name="bitPos">The bit position in the byte to check for</param>
        /// <returns>A space-separated list of option names.</returns>
        public string GetOptionsInOffset(int bytePos, int bitPos)
        {
            // The result is empty when nothing is found at the position. Otherwise every name is
            // preceded by a space, so the string begins with a space, for example " G51 H38".
            string names = string.Empty; 
            IList<Option> options = fcode.GetOptionsByOffset(bytePos, bitPos);
            if (options != null)
            {
                foreach (Option opt in options)
                {
                    names = names + " " + opt.ToString();
                }
            }

            return names;
        }


        /// <summary>
        /// Is an option with the specified name enabled in the specified
        /// flashcode?
        /// </summary>
        /// <param name="name"></param>
        /// <param name="flashcode"></param>
        /// <param name="optionFound"></param>
        /// <returns></returns>
        public bool IsOptionEnabledInFlashcode(string name, string flashcode, ref bool optionFound)
        {
            // The result stays false when no option has this name. Callers that need to tell
            // "absent" from "disabled" must read optionFound.
            bool enabled = false;

            // The name is looked up in the table that InitTable built. The same name can yield a
            // different option, or none, depending on the model number used there.
            Option opt = fcode.GetOptionByName(name);
            if (opt != null)
            {
                // optionFound is written on every path, so its incoming value is never read.
                optionFound = true;
                enabled = this.IsOptionEnabledInFlashcode(opt, flashcode);
            }
            else
            {
                optionFound = false;
            }           

            return enabled;
        }

        /// <summary>
        ///  Is option enabled in given flashcode
        /// </summary>
        /// <param name="opt"></param>
        /// <param name="flashcode"></param>
        /// <returns></returns>
        public bool IsOptionEnabledInFlashcode(Option opt, string flashcode)
        {
            bool enabled = false;

            if (opt != null)
            {
                // The buffer is sized for twelve code bytes and is filled by the decoder. A code
                // that cannot be decoded leaves it null, which is reported below as an
                // ArgumentException rather than a NullReferenceException.
                byte[] flashcodebytes = new byte[12];
                ASTRO.Utility.Flashport.FlashcodeDecoder.Decode(flashcode, ref flashcodebytes);
                if (flashcodebytes == null)
                {
                    throw new ArgumentException("invalid flashcode");
                }

                if (opt.PositionArray == null)
                {
                    // easy case
                    // handles uncontiguous options if set up right
                    int bytePos = (opt.Position - 1) / 8;

                    int codeByte = flashcodebytes[bytePos];
                    // The masked bits must equal BitsValue exactly, not just be non-zero. This is
                    // what keeps the options that share one position apart. At position 23, for
                    // instance, the values 1, 2, 3, 4, 5, 6, 7 and 8 are each a different primary
                    // band, so only the one whose value matches counts as enabled.
                    if (opt.Mask.Apply(codeByte, BL.Compile.Core.Ish.Layouts.MaskApplication.And) == opt.BitsValue)
                    {
                        enabled = true;
                    }
                }
                else
                {
                    // Only options that sit at a single position can be evaluated. Any option
                    // built with a PositionArray throws here, and it throws whatever the code
                    // contains.
                    throw new NotImplementedException("Options in non-contiguous flashcode positions not currently supported");
                }
            }
            else
            {
                // A null option always throws. It is never treated as "not enabled".
                throw new ArgumentNullException("opt");
            }

            return enabled;
        }

        /// <summary>
        /// Gets the value of the specified field based on its type so that this value can be used to 
        /// set the Default property of the field.
        /// </summary>
        /// <param name="acpField">The field instance having its Default property set</param>
        /// <returns>The converted value</returns>
        internal int GetFieldValue(INode acpField)
        {
            // The value is read from DefaultOriginal, not from Default, so defaults written
            // earlier through SetFieldValue do not change what this returns.
            object fldDefault = null;
            Type fieldType = acpField.GetType();

            if (acpField is IIntegerField)
            {
                fldDefault = ((IIntegerField)acpField).DefaultOriginal;
            }
            else if (acpField is IDecimalField)
            {
                fldDefault = ((IDecimalField)acpField).DefaultOriginal;
            }
            else if (acpField is IListField)
            {
                // If a type of IListField, take the default value - a value that is also set on the Value property
                // convert this into a integer value as expected by the caller
                IListField listField = acpField as IListField;
                // For list fields, the default is stored as text. It is mapped back to its
                // codeplug integer through the field's value choice map.
                fldDefault = listField.ValueChoiceMap.FindCPValueByStringValue(listField.DefaultOriginal);
            }
            else if (fieldType.IsGenericType)
            {
                // What we have here is a field of type like the following
                // INullableField<int>, INullableField<uint>, INullableField<decimal>
                Type[] fieldArgs = fieldType.GetGenericArguments();
                // For generic fields, the property lookup also passes the type argument as the
                // property's type. This selects the DefaultOriginal whose type is T when more than
                // one property has that name, where a lookup by name alone would be ambiguous.
                fldDefault = fieldType.GetProperty("DefaultOriginal",
                    fieldArgs[0]).GetValue(acpField, null);
            }
            else
            {
                fldDefault = fieldType.GetProperty("DefaultOriginal").GetValue(acpField, null);
            }

            // Conversion uses the invariant culture. Decimal defaults are rounded to the nearest
            // integer, with halves going to the even number, so 2.5 becomes 2 and 3.5 becomes 4. A
            // value outside the Int32 range throws OverflowException.
            return Convert.ToInt32(fldDefault, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Set the value of the field based on the CP value - to the value object in the CP value object(IIntegerField, IDecimalField,
        /// INullableField&lt;T&gt; and IListField).
        /// </summary>
        /// <param name="field">The field object being set down</param>
        /// <param name="fldValue">The value to be set down</param>
        /// <remarks>Done this way(without casting to the exact runtime type because, it'll be difficult/tedious to do the cast on a field
        /// type that we don't know, to make the cast occur correctly, we need a syntax resembling<c> (INullableField&lt;uint&gt;)field</c> but we
        /// can't provide a type to the cast unless we have and object of the type and use an explicit conversion function to do this and this 
        /// is well - beyond time available. so use runtime reflection, have the rough edges exposed in this class and expose clean public 
        /// functions here</remarks>
        public void SetFieldValue(IField field, int fldValue)
        {
            // what if the field is of type IIntegerField or a derived type?
            if (field is IIntegerField)
            {
                (field as IIntegerField).Default = fldValue;
                (field as IIntegerField).Value = fldValue;
                // Integer and decimal fields have both Default and Value set and then return. Only
                // other field types reach the reflection path below.
                return;
            }

            // what if the field is of type IDecimalField or a derived type?
            if (field is IDecimalField)
            {
                (field as IDecimalField).Default = Convert.ToDecimal(fldValue);
                (field as IDecimalField).Value = Convert.ToDecimal(fldValue);
                return;
            }

            // what if of type INullableField of any appropriate type - need to handle this one with reflection, since we don't want to use "dynamic"
            // but need to be able to interpret INullableField<T> when T is unknown - it could be an integer, decimal or whatever.
            Type fieldType = field.GetType();
            PropertyInfo valueProperty;
            PropertyInfo defaultProperty;
            if (fieldType.IsGenericType)
            {
                // Get the type argument of the class type of the field object(INullableField<T> or a derived type) - then use another Reflection class to get the individual properties
                Type[] fieldArgs = fieldType.GetGenericArguments();
                // As in GetFieldValue, the property type is passed in to pick the T-typed Value
                // and Default when the names are overloaded.
                valueProperty = fieldType.GetProperty("Value", fieldArgs[0]);
                defaultProperty = fieldType.GetProperty("Default", fieldArgs[0]);
            }
            else
            {
                valueProperty = fieldType.GetProperty("Value");
                defaultProperty = fieldType.GetProperty("Default");
            }

            // if we have a non basic type type(like a field of type ICPValue<IList<>> in the model tiering code)
            // one way of knowing that - the Value and Default properties of such an object's object model would be of type IList<>
            // use the ICPValue map
            object serializedFldValue;
            if (field is IListField)
            {
                // We know what type the Value property has, and this is a ListField child object used in type IIS driven codeplugs only currently
                // so try and set up the right type here
                serializedFldValue = (field as IListField).ValueChoiceMap.FindStringValueByCPValue(fldValue);
            }
            else
            {
                // convert the integer value to the PropertyType - since we have some basic types - this works, it would not have if the 
                // field instance didnt have properties that were basic types
                TypeCode typeCode = Type.GetTypeCode(valueProperty.PropertyType);
                // ChangeType converts to the property's basic type. A value that does not fit,
                // such as 300 for a byte property, throws OverflowException, and a non-basic
                // property type cannot be converted here.
                serializedFldValue = Convert.ChangeType(fldValue, typeCode, CultureInfo.InvariantCulture);
            }

            // Fields whose full name contains "%d" get only their Default set, and their Value is
            // left as it is. Every other field gets both.
            if (!field.FullName.Contains("%d"))
            {
                valueProperty.SetValue(field, serializedFldValue, null);
            }
            defaultProperty.SetValue(field, serializedFldValue, null);
        }

        internal void Clear()
        {
            // After Clear, fcode is null, so FLASHcode returns null and any later lookup or
            // InitTable on this instance hits a null table.
            if (this.fcode != null)
            {
                this.fcode.Clear();
                this.fcode = null;
            }
        }

        internal void Close()
        {
            this.Dispose();
        }

        private bool IsMobileOrNoMVO()
        {
            // The public constructor and the one-argument internal constructor leave
            // useCallerModel false. In those cases the radio type comes from the model number
            // given to InitTable.
            if (!this.useCallerModel)
            {
                return this.utilityMack.IsMobile;
            }
            // When the caller supplied the type, exactly one of mobile or portable is true. The
            // "both" case that arises from an empty model number cannot occur here.
            return !this.isCallerPortable;
        }

        private bool IsPortableOrNoMVO()
        {
            if (!this.useCallerModel)
            {
                // With no caller type, IsMobile and IsPortable come from the flags set in
                // GetUtilityMackInstance. Those flags allow both to be true when the model number
                // is empty.
                return this.utilityMack.IsPortable;
            }
            return this.isCallerPortable;
        }

        private bool IsFreon()
        {
            // The Freon state always comes from the model number, even when the caller supplied
            // the radio type.
            return this.utilityMack.IsFreon;
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Repeated calls return here, so Clear runs only once.
            if (this.disposed)
            {
                return;
            }
            Dispose(true);
            GC.SuppressFinalize(this);
            // The disposed flag is set before Clear runs. If Clear throws, a later call to Dispose
            // still returns early.
            this.disposed = true;
            this.Clear();
        }

        #endregion

        #region DIPOSE PATTERN : IMPLEMENTATION

        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion
    }
}
