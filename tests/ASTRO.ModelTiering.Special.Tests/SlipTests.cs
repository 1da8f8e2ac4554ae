using System.Collections.Generic;
using System.Linq;
using BL.Constructor.Interface;
using BL.Constructor.ModelTiering;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;

namespace ASTRO.ModelTiering.Special.Tests
{
    public class SlipTests
    {
        [Theory]
        [InlineData(ActionTypes.Upload, "R12.00.00", false, true)]
        [InlineData(ActionTypes.New, "R12.00.00", false, false)]
        [InlineData(ActionTypes.Upload, null, false, false)]
        public void VersionFlagsFollowTheCodeplugVersionOnUpload(ActionTypes action, string version, bool lessThan11, bool lessThan17)
        {
            MVOEntry entry = new MVOEntry { Productfamily = ProductFamily.ASTRO25, ModelNumber = TestCodeplug.Portable, Version = version == null ? null : new BLVersion(version) };

            using (AliasProbe tiering = new AliasProbe(entry, action))
            {
                Assert.Equal(lessThan11, tiering.Alias("SOURCE_CPG_VERSION_LT_11"));
                Assert.Equal(lessThan17, tiering.Alias("SOURCE_CPG_VERSION_LT_17"));
            }
        }

        [Fact]
        public void RemoteDesktopBoughtWithSmartZoneIsNoMismatch()
        {
            OptionsCollection purchased = new OptionsCollection();
            purchased.OptionsList.Add(new Pritatro.CommonCPS.Server.EntityModel.GenericModel.OptionDesItem("", new Pritatro.CommonCPS.Server.EntityModel.GenericModel.ASTRO_OptionIDDefinition("SmartZone"), ProductFamily.ASTRO));
            purchased.OptionsList.Add(new Pritatro.CommonCPS.Server.EntityModel.GenericModel.OptionDesItem("", new Pritatro.CommonCPS.Server.EntityModel.GenericModel.ASTRO_OptionIDDefinition("RemoteMonitorMSDesktop"), ProductFamily.ASTRO));
            OptionMismatchCheckArg arg = new OptionMismatchCheckArg
            {
                CodeplugVersion = "R17.00.00",
                ModelNumber = TestCodeplug.Mobile,
                ProductFamily = ProductFamily.ASTRO25,
                RadioPurchaseOptionCollection = purchased,
                ConfigurationOptionList = new List<int> { (int)ASTRO_OptionIDs.RemoteMonitorMSDesktop }
            };

            List<RadioFeatureSet> result = new OptionMismatchCheck().RadioOptionCheck(arg);

            Assert.DoesNotContain(result, feature => feature.Status == RadioFeatureStatus.RFSS_MISMATCH);
        }

        private class AliasProbe : ModelTiering
        {
            public AliasProbe(MVOEntry mvo, ActionTypes action)
            {
                ProductFamily = ProductFamily.PF_AUSTROEDACS;
                Init(PACType.BluPAC, null, mvo, action);
            }

            public bool Alias(string name)
            {
                return m_dictAllOptions[name];
            }
        }
    }
}
