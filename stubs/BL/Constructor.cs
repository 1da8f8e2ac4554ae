// Stand-in for the host program: the interfaces through which it calls its model-tiering plug-in,
// the factories that join the plug-in in, and its parse helper.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ASTRO.ModelTiering.Special;
using BL.Constructor.Interface;
using BL.Constructor.ModelTiering.Engine;
using BL.Constructor.ModelTiering.Factory;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Utility
{
    public static class StringExtensions
    {
        /// <summary>The text as a T, or T's default when it does not parse.</summary>
        public static T TryParseEx<T>(this string text)
        {
            try
            {
                return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentNullException)
            {
                return default(T);
            }
        }
    }
}

namespace BL.Constructor.Interface
{
    public interface IModelTiering
    {
        Dictionary<string, int> GetRecsetNumber(List<string> recsetName);
    }

    public interface ISelectMVO
    {
        HashSet<string> GetAvailableOptionForSupportedVersion(ProductFamily productFamily);
        List<HOption> GetAvailableOptionForModel(MVOEntry mvoEntry);
    }

    public interface IOptionMismatch
    {
    }

    public class OptionMismatchCheckArg
    {
        public string CodeplugVersion { get; set; }
        public string ModelNumber { get; set; }
        public OptionsCollection RadioPurchaseOptionCollection { get; set; }
        public List<int> ConfigurationOptionList { get; set; }
        public ProductFamily ProductFamily { get; set; }
    }
}

namespace BL.Constructor.ModelTiering.Factory
{
    public static class SelectMVOFactory
    {
        /// <summary>This plug-in serves every PAC type.</summary>
        public static ISelectMVO CreateInstance(PACType pacType)
        {
            return new SelectMVO();
        }
    }
}

namespace BL.Constructor.Service
{
    public interface IMVOHandler
    {
        List<HOption> GetAvailableFeatureList(MVOEntry mvoEntry);
    }

    public static class MVOHandlerFactory
    {
        public static IMVOHandler Instance(PACType pacType)
        {
            return new MVOHandler(pacType);
        }

        private class MVOHandler : IMVOHandler
        {
            private readonly PACType pacType;

            public MVOHandler(PACType pacType)
            {
                this.pacType = pacType;
            }

            public List<HOption> GetAvailableFeatureList(MVOEntry mvoEntry)
            {
                return SelectMVOFactory.CreateInstance(pacType).GetAvailableOptionForModel(mvoEntry);
            }
        }
    }

    public static class MackinawHoptionCompatibility
    {
        /// <summary>The option ids that the data file gives the model by default; none for a model it does not list.</summary>
        public static List<int> GetASTRODefaultOptions(string modelNumber)
        {
            Model model = ModelTieringEngineFactory.GetInstance().FindModel(modelNumber);
            return model == null ? new List<int>() : model.DefaultOptions.Select(id => (int)Enum.Parse(typeof(ASTRO_OptionIDs), id)).ToList();
        }
    }
}
