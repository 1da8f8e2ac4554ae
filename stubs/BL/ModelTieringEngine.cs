// Stand-in for the host program: its model-tiering engine. Every answer comes from the alias
// dictionary it is given and from the data file stubs/ModelTieringData.xml (embedded in the assembly).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ASTRO.ModelTiering.Special.AliasBuilder;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Constructor.ModelTiering.Engine
{
    public enum ConditionType
    {
        UIANDRM,
        RMONLY,
        OLDVALUE
    }

    public class ProductIdentifierName
    {
        public string name;
    }

    public class Model
    {
        public string name;
        public string startVersion;
        public string endVersion;
        public bool freon;
        internal List<KeyValuePair<string, BLVersion>> Options;
        internal List<string> DefaultOptions;

        /// <summary>The option tags the model has at the version; all of them for no version.</summary>
        internal IEnumerable<string> OptionsAt(BLVersion version)
        {
            return Options.Where(option => version == null || version >= option.Value).Select(option => option.Key);
        }
    }

    public class ProductIdentifier
    {
        public List<ProductIdentifierName> ProductIdentifierNames;
        public string startVersion;
        public string endVersion;
        public List<Model> Models;
    }

    public class ModelTieringHOptions
    {
        public List<ProductIdentifier> ProductIdentifiers;
    }

    /// <summary>The data file, read once.</summary>
    public class ModelTieringCatalogue
    {
        internal static readonly Lazy<ModelTieringCatalogue> Instance = new Lazy<ModelTieringCatalogue>(Read);

        public ModelTieringHOptions ModelTieringHOptions { get; private set; }
        public List<SupportVersion> ModelTieringSupportedVersions { get; private set; }
        internal XElement Tiering { get; private set; }
        internal List<XElement> PCIs { get; private set; }

        internal IEnumerable<Model> Models
        {
            get { return ModelTieringHOptions.ProductIdentifiers.SelectMany(identifier => identifier.Models); }
        }

        public Model FindModel(string modelNumber)
        {
            return Models.FirstOrDefault(model => string.Equals(model.name, modelNumber, StringComparison.OrdinalIgnoreCase));
        }

        private static ModelTieringCatalogue Read()
        {
            XElement root;
            using (Stream data = Assembly.GetExecutingAssembly().GetManifestResourceStream("ModelTieringData.xml"))
            {
                root = XElement.Load(data);
            }
            return new ModelTieringCatalogue
            {
                ModelTieringHOptions = new ModelTieringHOptions
                {
                    ProductIdentifiers = root.Element("ProductIdentifiers").Elements("ProductIdentifier").Select(identifier => new ProductIdentifier
                    {
                        ProductIdentifierNames = identifier.Elements("Name").Select(name => new ProductIdentifierName { name = name.Value }).ToList(),
                        startVersion = (string)identifier.Attribute("startVersion"),
                        endVersion = (string)identifier.Attribute("endVersion"),
                        Models = identifier.Elements("Model").Select(model => new Model
                        {
                            name = (string)model.Attribute("name"),
                            startVersion = (string)model.Attribute("startVersion"),
                            endVersion = (string)model.Attribute("endVersion"),
                            freon = (bool?)model.Attribute("freon") ?? false,
                            DefaultOptions = ((string)model.Attribute("defaultOptions") ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
                            Options = model.Elements("Option").Select(option => new KeyValuePair<string, BLVersion>((string)option.Attribute("tag"), new BLVersion((string)option.Attribute("from")))).ToList()
                        }).ToList()
                    }).ToList()
                },
                ModelTieringSupportedVersions = root.Element("SupportedVersions").Elements("SupportedVersion").Select(version => new SupportVersion
                {
                    family = (ProductFamily)Enum.Parse(typeof(ProductFamily), (string)version.Attribute("family")),
                    value = (string)version.Attribute("value")
                }).ToList(),
                Tiering = root.Element("Tiering"),
                PCIs = root.Element("PCIs").Elements("PCI").ToList()
            };
        }
    }

    public static class ModelTieringEngineFactory
    {
        public static ModelTieringCatalogue GetInstance()
        {
            return ModelTieringCatalogue.Instance.Value;
        }

        public static CModelTieringEngine GetInstance(string modelNumber)
        {
            return GetInstance(modelNumber, null);
        }

        public static CModelTieringEngine GetInstance(string modelNumber, BLVersion version)
        {
            return new CModelTieringEngine(GetInstance().FindModel(modelNumber), version);
        }

        /// <summary>An engine over the aliases that the plug-in's alias builders make of the entry.</summary>
        public static CModelTieringEngine GetInstance(MVOEntry mvoEntry)
        {
            List<IAliasBuilder> builders = new List<IAliasBuilder> { new CommonAliasBuilder() };
            if (ModelTieringConsts.IsNoMVO(mvoEntry))
            {
                builders.Add(new NoMVOBuilder());
            }
            else
            {
                builders.Add(new MVOBaseBuilder());
                builders.Add(new VersionBuilder());
            }
            builders.Add(new OptionBuilder());
            if (mvoEntry is ASTROMVOEntry)
            {
                builders.Add(new FlashCodeBuilder());
            }
            Dictionary<string, bool> aliases = new Dictionary<string, bool>();
            AliasBuilderContext context = new AliasBuilderContext(mvoEntry, null);
            foreach (IAliasBuilder builder in builders)
            {
                builder.Build(context, aliases);
            }
            return new CModelTieringEngine(mvoEntry.Productfamily.Convert(), true, aliases, ModelTieringConsts.GetVersion(mvoEntry));
        }
    }

    public class CModelTieringEngine
    {
        private readonly Model model;
        private readonly BLVersion version;

        /// <summary>The engine's model is the data file's model whose number is a true alias.</summary>
        public CModelTieringEngine(PACType pacType, bool evaluate, Dictionary<string, bool> options, string version)
        {
            ModelTieringData = new ModelTieringData(options);
            model = Catalogue.Models.FirstOrDefault(candidate => ModelTieringData.EvaluateOptions(candidate.name));
            this.version = string.IsNullOrEmpty(version) ? null : new BLVersion(version);
        }

        internal CModelTieringEngine(Model model, BLVersion version)
        {
            ModelTieringData = new ModelTieringData(new Dictionary<string, bool>());
            this.model = model;
            this.version = version;
        }

        private static ModelTieringCatalogue Catalogue
        {
            get { return ModelTieringEngineFactory.GetInstance(); }
        }

        public ModelTieringData ModelTieringData { get; private set; }

        /// <summary>Each PCI field with its criteria: type (REGION, FIRMWARE_VERSION or an alias), value, result.</summary>
        public Dictionary<string, List<string[]>> PCIFieldsAndUpdateCriteria
        {
            get
            {
                return Catalogue.PCIs.ToDictionary(pci => (string)pci.Attribute("field"), pci => pci.Elements("Criterion")
                    .Select(criterion => new[] { (string)criterion.Attribute("type"), (string)criterion.Attribute("value"), (string)criterion.Attribute("result") }).ToList());
            }
        }

        /// <summary>"PORTABLE" or "MOBILE" for a model of the data file, else empty.</summary>
        public string GetModelNumberType(string modelNumber)
        {
            if (!IsModelNumberValid(modelNumber))
            {
                return string.Empty;
            }
            return ASTRO.RadioFeatures.Utility.UtilityMack.IsPortable(modelNumber) ? "PORTABLE" : "MOBILE";
        }

        public bool IsModelNumberValid(string modelNumber)
        {
            return Catalogue.FindModel(modelNumber) != null;
        }

        public bool IsOptionAvailableForModel(string option)
        {
            return GetAvailableOptionForModel().Contains(option);
        }

        public List<string> GetAvailableOptionForModel()
        {
            return model == null ? new List<string>() : model.OptionsAt(version).ToList();
        }

        /// <summary>Every option that some model has at the engine's version.</summary>
        public HashSet<string> GetAvailableOptionForSupportedVersion()
        {
            return new HashSet<string>(Catalogue.Models.SelectMany(candidate => candidate.OptionsAt(version)));
        }
    }

    /// <summary>
    /// The alias dictionary, and the tiering data of the node that the engine last selected.
    /// </summary>
    public class ModelTieringData
    {
        private readonly Dictionary<string, bool> aliases;

        public ModelTieringData(Dictionary<string, bool> aliases)
        {
            this.aliases = aliases;
            Select(null, null);
        }

        public bool IsPossbileMVODynamic { get; private set; }
        public IDictionary<string, ConditionType> ConditionTypes { get; private set; }
        public IDictionary<string, bool> ValueList { get; private set; }
        public Dictionary<int, Dictionary<int, string>> DefaultValuesPerRecords { get; private set; }
        public string PossibleFPSDefaultValue { get; private set; }

        /// <summary>The alias's value; false for an alias not in the dictionary.</summary>
        public bool EvaluateOptions(string alias)
        {
            bool value;
            return alias != null && aliases.TryGetValue(alias, out value) && value;
        }

        internal XElement RecSetRule(string recSetName)
        {
            return ModelTieringEngineFactory.GetInstance().Tiering.Elements("RecSet").FirstOrDefault(rule => (string)rule.Attribute("name") == recSetName);
        }

        /// <summary>A record set with a rule is tiered out unless its shownWhen alias is true.</summary>
        internal bool IsRecSetTieredOut(string recSetName)
        {
            XElement rule = RecSetRule(recSetName);
            return rule != null && !EvaluateOptions((string)rule.Attribute("shownWhen"));
        }

        /// <summary>Loads the field's tiering data; true when its MTF alias is true in this model.</summary>
        internal bool Select(string recSetName, string fieldName)
        {
            XElement rule = ModelTieringEngineFactory.GetInstance().Tiering.Elements("Field")
                .FirstOrDefault(field => (string)field.Attribute("recSet") == recSetName && (string)field.Attribute("name") == fieldName) ?? new XElement("Field");
            IsPossbileMVODynamic = EvaluateOptions((string)rule.Attribute("dynamic"));
            PossibleFPSDefaultValue = (string)rule.Attribute("fpsDefault");
            ConditionTypes = rule.Elements("Choice").ToDictionary(choice => (string)choice.Attribute("name"), choice => (ConditionType)Enum.Parse(typeof(ConditionType), (string)choice.Attribute("condition")));
            ValueList = rule.Elements("Choice").ToDictionary(choice => (string)choice.Attribute("name"), choice => EvaluateOptions((string)choice.Attribute("shownWhen")));
            DefaultValuesPerRecords = rule.Elements("Default").GroupBy(value => (int)value.Attribute("top"))
                .ToDictionary(top => top.Key, top => top.ToDictionary(value => (int)value.Attribute("record"), value => (string)value.Attribute("value")));
            return EvaluateOptions((string)rule.Attribute("mtf"));
        }
    }
}
