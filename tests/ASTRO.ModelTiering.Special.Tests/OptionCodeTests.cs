using System.Collections.Generic;
using System.Linq;
using BL.Constructor.ModelTiering;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;

namespace ASTRO.ModelTiering.Special.Tests
{
    /// <summary>
    /// Decodes and checks flash codes through SelectMVO, FlashcodeTable and ModelTiering against
    /// the portable model.
    /// </summary>
    public class OptionCodeTests
    {
        // Portable H98UCF9PW6AN: QA04447 (position 3), Q806 (8), Q498 (13), primary band 4 = QA00571,
        // secondary band 4 = QA00575, QA00583 (39), H38 (45).
        private const string Code = "210804040208000000000000";
        /// <summary>
        /// These are the tags the comment above places in Code. The list order matters only for
        /// ValidateFlashcode, where Skip(1) drops QA04447.
        /// </summary>
        private static readonly List<string> CodeOptions = new List<string> { "QA04447", "Q806", "Q498", "QA00571", "QA00575", "QA00583", "H38" };

        [Fact]
        public void DecodingReportsEveryOptionOfTheModelAndWhichTheCodeSets()
        {
            Dictionary<OptionDesc, bool> decoded = SelectMVO.GetHoptionsBasedOnFlashCode(TestCodeplug.Portable, Code);

            // 59 counts every option the model offers, whether or not the code sets it; the true
            // values are the set ones.
            Assert.Equal(59, decoded.Count);
            Assert.Equal(CodeOptions.OrderBy(tag => tag), decoded.Where(option => option.Value).Select(option => option.Key.OptionTag).OrderBy(tag => tag));
            OptionDesc band = decoded.Keys.Single(option => option.OptionTag == "QA00571");
            Assert.Equal("OP_00227_UHF_R1_Primary", band.OptionID);
            Assert.Equal("RadInfoLabtoolPrimaryBands_A23987", band.OptionFieldName);
        }

        [Fact]
        public void HOptionsKeepTheSetOptionsThatTheNewestVersionSupports()
        {
            // Position 4 (H43) is set too, but no model of the data file has H43.
            List<OptionDesc> options = new SelectMVO().GetHOptions(TestCodeplug.Portable, "300000000000000000000000");

            Assert.Equal(new[] { "QA04447" }, options.Select(option => option.OptionTag));
        }

        /// <summary>
        /// One code is 22 characters instead of 24; the other has a non-hex last character. Both
        /// give the same error code.
        /// </summary>
        [Theory]
        [InlineData("2108040402080000000000")]
        [InlineData("21080404020800000000000G")]
        public void AnInvalidCodeIsRejected(string code)
        {
            CommonException ex = Assert.Throws<CommonException>(() => new SelectMVO().GetHOptions(TestCodeplug.Portable, code));

            Assert.Equal(CommonErrorCode.ModelTieringInvalidFlashCode, ex.ErrorCode);
        }

        /// <summary>
        /// Each option comes back with a leading space as tag-name. An empty model holds the
        /// portable and the mobile entry at the same position; only the Freon portable has an
        /// option at byte 3, bit 0.
        /// </summary>
        [Theory]
        [InlineData(TestCodeplug.Portable, 1, 5, " QA04447-APX_Geofence")]
        [InlineData(TestCodeplug.Mobile, 1, 5, " GA01202-APX_Geofence")]
        [InlineData("", 1, 5, " GA01202-APX_Geofence QA04447-APX_Geofence")]
        [InlineData(TestCodeplug.Portable, 3, 0, "")]
        [InlineData(TestCodeplug.FreonPortable, 3, 0, " QA00570-Freon_VHF")]
        public void TheTableHoldsTheOptionsOfTheModelsTypeAndBands(string model, int bytePos, int bitPos, string expected)
        {
            using (FlashcodeTable table = new FlashcodeTable(ProductFamily.ASTRO25))
            {
                table.InitTable(model);

                Assert.Equal(expected, table.GetOptionsInOffset(bytePos, bitPos));
            }
        }

        [Fact]
        public void AnEmptyModelGetsTheFreonAndTheOtherBandLayouts()
        {
            using (FlashcodeTable table = new FlashcodeTable(ProductFamily.ASTRO25))
            {
                table.InitTable(string.Empty);

                // With no model, GA00244 appears twice, with bit values 1 and 3.
                Assert.Equal(new[] { 1, 3 }, table.FLASHcode.Where(option => option.Name == "GA00244").Select(option => option.BitsValue).OrderBy(value => value));
            }
        }

        [Theory]
        [InlineData("QA00571", true, true)]
        [InlineData("QA00569", false, true)]
        [InlineData("GA01202", false, false)]
        public void AnOptionIsEnabledWhenItsFieldHoldsItsValue(string name, bool enabled, bool found)
        {
            using (FlashcodeTable table = new FlashcodeTable(ProductFamily.ASTRO25))
            {
                table.InitTable(TestCodeplug.Portable);
                // Starts at the opposite of the expectation, so the second assertion proves the
                // method wrote the flag. QA00569 is found but not enabled; GA01202 is not in the
                // portable's table.
                bool optionFound = !found;

                Assert.Equal(enabled, table.IsOptionEnabledInFlashcode(name, Code, ref optionFound));
                Assert.Equal(found, optionFound);
            }
        }

        [Theory]
        [InlineData(TestCodeplug.Portable, Code, true)]
        [InlineData("H99ZZZ9PW6AN", Code, false)]
        [InlineData(TestCodeplug.Portable, "310804040208000000000000", false)]
        [InlineData(TestCodeplug.Portable, "A10804040208000000000000", false)]
        [InlineData(TestCodeplug.Portable, "210803040208000000000000", false)]
        public void ModelAndCodeAreValidWhenEverySetBitBelongsToAnOfferedOption(string model, string code, bool valid)
        {
            // Rejected in turn: a model the data file does not have, H43 that the model does not
            // offer, a bit at position 1 where no option sits, and primary band value 3 that no
            // option of the model has.
            using (ModelTiering tiering = new ModelTiering(null, Entry(model, code), ActionTypes.New))
            {
                // No document is needed; the check uses only the entry's model and code.
                Assert.Equal(valid, tiering.ValidateModelNumberAndFlashcode());
            }
        }

        [Fact]
        public void TheCodeIsValidatedByRegeneratingItFromTheOptions()
        {
            using (ModelTiering tiering = new ModelTiering(null, Entry(TestCodeplug.Portable, Code), ActionTypes.New))
            {
                // Regenerating the code from the tags must match the entry's code; case is
                // ignored, and dropping one tag breaks the match.
                Assert.True(tiering.ValidateFlashcode(CodeOptions));
                Assert.True(tiering.ValidateFlashcode(CodeOptions.Select(tag => tag.ToLowerInvariant()).ToList()));
                Assert.False(tiering.ValidateFlashcode(CodeOptions.Skip(1).ToList()));
            }
        }

        private static ASTROMVOEntry Entry(string model, string code)
        {
            return new ASTROMVOEntry
            {
                Productfamily = ProductFamily.ASTRO25,
                Version = new BLVersion("R17.00.00"),
                ModelNumber = model,
                FlashCode = code
            };
        }
    }
}
