/*
 * Builds the model-tiering state for one radio codeplug document and answers tiering questions
 * about it. Init turns the MVO entry (model number, purchased options, flashcode, version) into a
 * dictionary of option name to on/off flag, hands that dictionary to a CModelTieringEngine, and
 * writes model and flashcode values back into the document's virtual records. The override and
 * public methods then use the engine (mte) to tier recordsets and fields, compute PCI bits, and
 * list firmware thresholds. Init must finish before any method that touches mte, utilityMack or
 * m_FcodeTable, and Dispose releases the flashcode table this instance owns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ASTRO.ModelTiering.Special.Utility;
using ASTRO.Utility;
using ASTRO.Utility.Flashport;
using BL.Compile.Core.Ish.Layouts;
using BL.Constructor.Interface;
using BL.Constructor.ModelTiering;
using BL.Constructor.ModelTiering.Engine;
using BL.Core.Interface;
using BL.Utility;
using ModelTieringSPLConsts = BL.Constructor.ModelTiering.ModelTieringConsts;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using RFResourceRepository;
namespace ASTRO.ModelTiering.Special
{
  /// <summary>
  /// Implements IDisposable because it owns m_FcodeTable; the other state is filled by Init and
  /// read by the processing methods.
  /// </summary>
  public class ModelTiering : ModelTieringBase, IModelTiering, IDisposable
  {
    /// <summary>
    /// Maps option names to flags for the engine. Keys come from the alias dictionary, upper-cased
    /// MVO option tags, fixed names such as ALWAYS and NOMVO, the model number and the version
    /// flags. Dictionary.Add throws on a duplicate key, so each builder guards keys that an earlier
    /// step may already have added.
    /// </summary>
    protected Dictionary<string, bool> m_dictAllOptions;
    /// <summary>
    /// Maps a band option tag to the raw value that the primary or secondary bands field must hold
    /// for BuildHOptionList to treat the option as set.
    /// </summary>
    protected Dictionary<string, int> m_dictFreqBand_FCVal;
    /// <summary>
    /// Owned by this instance. It is disposed in Dispose, or in Init's catch block, which also sets
    /// it to null.
    /// </summary>
    protected FlashcodeTable m_FcodeTable;
    /// <summary>
    /// Read by BuildHOptionList and IsRegionCriteriaMet; when it is null, the region check returns
    /// false and no options are read from the document.
    /// </summary>
    protected IBLDocument curDoc;
    /// <summary>
    /// Holds the normalized model number set by SetModelNumber and stays empty when the MVO gives
    /// none.
    /// </summary>
    protected string m_strModelNumber = string.Empty;
    protected string m_strVersion;
    /// <summary>
    /// Comes from an ASTROMVOEntry, or is computed in Init from the purchased options when the
    /// document has VirtualRadioOptions and none was supplied.
    /// </summary>
    protected string m_flashCode;
    /// <summary>
    /// Holds the mobile, portable and Freon flags; UpdateUtilityMackModelType replaces it with a
    /// new instance each time it runs.
    /// </summary>
    private UtilityMack utilityMack;
    private const string Region = "REGION";
    private const string FirmwareVersion = "FIRMWARE_VERSION";
    private const string MtfTrueValue = "TRUE";
    private const string MtfFalseValue = "FALSE";
    /// <summary>
    /// Inserted at the head of the list from GetPCIFirewareVersions when no PCI threshold produces
    /// it.
    /// </summary>
    private const string MinimalCodeplugVersion = "R01.00.00";
    /// <summary>
    /// Leaves every field at its default; a derived type must call Init itself before using the
    /// tiering methods.
    /// </summary>
    protected ModelTiering()
    {
    }

    public ModelTiering(IBLDocument doc, MVOEntry mvo, ActionTypes action)
    {
      // ProductFamily is set before Init because Init passes it to the flashcode table and the
      // alias builder.
      this.ProductFamily = ProductFamily.PF_AUSTROEDACS;
      this.Init(PACType.BluPAC, doc, mvo, action);
    }

    /// <summary>
    /// The order of steps matters: the model number is checked and utilityMack is set before the
    /// flashcode is computed, because the generator reads IsPortable and IsFreon. The option
    /// dictionary is complete before the engine is built from it.
    /// </summary>
    protected void Init(PACType pacType, IBLDocument doc, MVOEntry mvo, ActionTypes Action)
    {
      this.isNoMVO = ModelTieringSPLConsts.IsNoMVO(mvo);
      // An empty model number is accepted and leaves m_strModelNumber empty. A non-empty number
      // shorter than 12 characters makes SetModelNumber throw. A number that fails its pattern
      // returns false.
      bool modelNumberAccepted = this.SetModelNumber(mvo == null ? string.Empty : mvo.ModelNumber);
      // Clone and New tolerate a rejected model number; every other action fails here with
      // InvalidArgument.
      if (Action != ActionTypes.Clone && Action != ActionTypes.New && !modelNumberAccepted)
        throw new CommonException(CommonErrorCode.InvalidArgument);
      this.curDoc = doc;
      // Fetched outside the try block so that the finally block can still use it when building the
      // options fails.
      IDictionary<string, IRecord> virtualSets = ModelTieringSPLConsts.GetVirtualSets(doc);
      this.actionType = Action;
      this.m_strVersion = ModelTieringSPLConsts.GetVersion(mvo);
      this.m_FcodeTable = new FlashcodeTable(this.ProductFamily);
      this.m_dictFreqBand_FCVal = this.GetFreqBandFlashCodeRelations();
      this.m_dictAllOptions = new Dictionary<string, bool>();
      ASTROMVOEntry astromvoEntry = mvo as ASTROMVOEntry;
      // Any MVO that is not an ASTROMVOEntry starts with an empty flashcode.
      this.m_flashCode = !(mvo is ASTROMVOEntry) ? string.Empty : astromvoEntry.FlashCode;
      // If mte is still null at this point, the model type comes from IsModelMobile, that is from
      // the first letter of the model number.
      this.UpdateUtilityMackModelType();
      try
      {
        // Aliases go in first, so an MVO option whose upper-case tag is already an alias keeps the
        // alias value and is not counted as purchased.
        this.BuildCommonAliasDic(this.m_dictAllOptions, this.ProductFamily);
        List<string> purchasedOptionTags = new List<string>();
        if (mvo != null && mvo.Options != null)
        {
          // A tag that repeats is added only once. purchasedOptionTags keeps the original casing
          // while the dictionary key is upper-cased.
          foreach (HOption option in mvo.Options)
          {
            if (!this.m_dictAllOptions.ContainsKey(option.OptionTag.ToUpperInvariant()))
            {
              this.m_dictAllOptions.Add(option.OptionTag.ToUpperInvariant(), true);
              purchasedOptionTags.Add(option.OptionTag);
            }
          }
        }
        // Both branches initialize the table for the model number. Only documents with
        // VirtualRadioOptions derive a missing flashcode from the purchased tags.
        if (virtualSets != null && virtualSets.ContainsKey("VirtualRadioOptions"))
        {
          this.m_FcodeTable.InitTable(this.m_strModelNumber);
          if (string.IsNullOrEmpty(this.m_flashCode))
            this.m_flashCode = FlashcodeGenerator.CalculateFlashcodeByHOption(this.m_FcodeTable, purchasedOptionTags, this.utilityMack.IsPortable, this.utilityMack.IsFreon);
        }
        else
          this.m_FcodeTable.InitTable(this.m_strModelNumber);
        // A no-MVO entry gets a fixed set of flags. Otherwise NOMVO is added as false and the
        // flags come from the flashcode, the document and the version.
        if (this.isNoMVO)
          this.BuildNoMVOOptions();
        else
        {
          this.m_dictAllOptions.Add("NOMVO", false);
          this.BuildAllOptions();
        }
        this.mte = new CModelTieringEngine(pacType, true, this.m_dictAllOptions, this.m_strVersion);
      }
      catch (Exception)
      {
        // A failed build leaves no engine and no flashcode table behind; the original exception is
        // then rethrown.
        if (this.mte != null)
          this.mte = null;
        if (this.m_FcodeTable != null)
        {
          this.m_FcodeTable.Dispose();
          this.m_FcodeTable = null;
        }
        throw;
      }
      finally
      {
        // Runs whether or not the try block failed. The option record uses its own temporary
        // flashcode table, so it does not depend on m_FcodeTable having survived.
        if (virtualSets != null && virtualSets.ContainsKey("VirtualRadioOptions"))
          this.SetVirtualOptionFieldsValue(virtualSets["VirtualRadioOptions"], this.m_flashCode, this.m_strModelNumber);
        if (virtualSets != null && virtualSets.ContainsKey("VirtualRadioModel"))
          this.SetVirtualModelFieldsValue(virtualSets["VirtualRadioModel"]);
      }
    }

    /// <summary>
    /// For PackingCodeplug with an MVO, removes the control node of the other radio type:
    /// PortableControl from mobile models and MobileControl from portable models. The engine is
    /// queried before the guard, so mte must exist even when the method returns early. Any other
    /// model type throws NotSupportedException.
    /// </summary>
    public void RemoveNodeFromStructureForPacking(IBLDocument doc)
    {
      string modelType = this.mte.GetModelNumberType(this.m_strModelNumber).ToUpperInvariant();
      if (this.isNoMVO || this.actionType != ActionTypes.PackingCodeplug || doc == null)
        return;
      if (modelType == "MOBILE".ToUpperInvariant())
      {
        INode node = (doc.ConfigurationSet as IRecSetInternal).DefRecord.GetNode("PortableControl");
        if (node == null)
          return;
        node.Parent.RecSet.RemoveNodeFromStructureAndRecords(node.Name);
      }
      else if (modelType == "PORTABLE".ToUpperInvariant())
      {
        INode node = (doc.ConfigurationSet as IRecSetInternal).DefRecord.GetNode("MobileControl");
        if (node == null)
          return;
        node.Parent.RecSet.RemoveNodeFromStructureAndRecords(node.Name);
      }
      else
        throw new NotSupportedException();
    }

    /// <summary>
    /// Copies the model number and utilityMack's mobile, portable and Freon flags into the virtual
    /// model record. The flags are written as the strings "True" or "False".
    /// </summary>
    protected void SetVirtualModelFieldsValue(IRecord virtualModelRecord)
    {
      this.SetFieldValue(virtualModelRecord.GetField("RadInfoGeneralModelNumber_A8539") as IStrField, this.m_strModelNumber, true, true);

      this.SetFieldValue(virtualModelRecord.GetField("RadInfoGeneralIsMobile") as IBoolField, this.utilityMack.IsMobile.ToString(), true, true);
      
      this.SetFieldValue(virtualModelRecord.GetField("RadInfoGeneralIsPortable") as IBoolField, this.utilityMack.IsPortable.ToString(), true, true);
      
      this.SetFieldValue(virtualModelRecord.GetField("RadioInfoGeneralIsFreon") as IBoolField, this.utilityMack.IsFreon.ToString(), true, true);
    }

    /// <summary>
    /// Writes the flashcode string into the option record, then decodes it into 12 bytes (96 bit
    /// positions). For each option that starts at a position, the option's mask is applied to that
    /// byte and the result is written to the option's field whenever it differs. It returns at once
    /// for no-MVO entries. A flashcode that does not decode to exactly 12 bytes throws
    /// FlashcodeLengthError.
    /// </summary>
    protected void SetVirtualOptionFieldsValue(IRecord virtualOptionRecord, string flashcode, string modelNumber)
    {
      if (this.isNoMVO)
        return;
      this.SetFieldValue(virtualOptionRecord.GetField("RadInfoFLASHportFLASHcode_A8132") as IStrField, flashcode, true, true);
      byte[] decodedBytes = new byte[0];
      FlashcodeDecoder.Decode(flashcode, ref decodedBytes);
      if (decodedBytes == null || decodedBytes.Length != 12)
      {
        throw new CommonException(CommonErrorCode.FlashcodeLengthError);
      }
      using (FlashcodeTable flashcodeTable = new FlashcodeTable(this.ProductFamily))
      {
        // Built from the modelNumber argument rather than m_FcodeTable, so this works even after
        // Init's catch block has disposed that table.
        flashcodeTable.InitTable(modelNumber);
        for (int byteIndex = 0; byteIndex < 12; ++byteIndex)
        {
          int byteValue = decodedBytes[byteIndex];
          for (int bitIndex = 0; bitIndex < 8; ++bitIndex)
          {
            // Positions are 1-based: byteIndex 2 and bitIndex 3 give 2 * 8 + 3 + 1 = 20.
            int position = byteIndex * 8 + bitIndex + 1;
            IList<Option> optionsByPosition = flashcodeTable.FLASHcode.GetOptionsByPosition(position);
            if (optionsByPosition != null)
            {
              foreach (Option option in optionsByPosition)
              {
                IField field = (virtualOptionRecord as INodePath).GetField(option.OptionFieldName);
                int fieldValue = flashcodeTable.GetFieldValue(field);
                int decodedValue = option.Mask.Apply(byteValue, MaskApplication.Field);
                // Only changed values are written, so fields that already match are left
                // untouched.
                if (fieldValue != decodedValue)
                {
                  flashcodeTable.SetFieldValue((virtualOptionRecord as INodePath).GetField(option.OptionFieldName), decodedValue);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Sets up the flags for an entry without an MVO: the model number, PORTABLE, MOBILE and every
    /// version flag are false, while ALWAYS, DEFAULT and NOMVO are true.
    /// </summary>
    protected void BuildNoMVOOptions()
    {
      this.m_dictAllOptions.Add("ALWAYS", true);
      this.m_dictAllOptions.Add("NEVER", false);
      this.m_dictAllOptions.Add("DEFAULT", true);
      this.m_dictAllOptions.Add("PORTABLE", false);
      this.m_dictAllOptions.Add("MOBILE", false);
      // The deployment pair is added only when the aliases have not already supplied
      // DEPOT_DEPLOYMENT.
      if (!this.m_dictAllOptions.ContainsKey("DEPOT_DEPLOYMENT"))
      {
        this.m_dictAllOptions.Add("FPS_DEPLOYMENT", false);
        this.m_dictAllOptions.Add("DEPOT_DEPLOYMENT", false);
      }
      this.m_dictAllOptions.Add(this.m_strModelNumber, false);
      this.m_dictAllOptions.Add("SOURCE_CPG_VERSION_LT_5", false);
      this.m_dictAllOptions.Add("SOURCE_CPG_VERSION_LT_6", false);
      this.m_dictAllOptions.Add("SOURCE_CPG_VERSION_LT_11", false);
      this.m_dictAllOptions.Add("SOURCE_CPG_VERSION_LT_17", false);
      this.m_dictAllOptions.Add("NOMVO", true);
      this.m_dictAllOptions.Add("INTERNATIONAL", false);
    }

    /// <summary>
    /// Adds the four SOURCE_CPG_VERSION_LT_* flags. Any exception, such as a version shorter than
    /// three characters making Substring throw, falls to the catch block, which adds all four flags
    /// as false.
    /// </summary>
    protected void AddDynamicOptions(ref Dictionary<string, bool> optList, bool forComparedCodeplug)
    {
      string versionForLt5 = "R05";
      string versionForLt6 = "R06";
      string versionForLt11 = "R11";
      string versionForLt17 = "R17";
      bool isLt5 = false;
      bool isLt6 = false;
      bool isLt11 = false;
      try
      {
        // Only Upload and PackingCodeplug compare the codeplug's own version; every other action
        // keeps the R05, R06, R11 and R17 defaults.
        if (this.actionType == ActionTypes.Upload || this.actionType == ActionTypes.PackingCodeplug)
        {
          versionForLt5 = this.m_strVersion;
          versionForLt6 = this.m_strVersion;
          versionForLt11 = this.m_strVersion;
          versionForLt17 = this.m_strVersion;
        }
        // Characters 1 and 2 of the version are the major number. "R09.02.00" gives 9, which sets
        // LT_5 and LT_6 false and LT_11 and LT_17 true. For other actions the defaults R05, R06,
        // R11 and R17 make all of them false.
        int majorForLt5 = versionForLt5.Substring(1, 2).TryParseEx<int>();
        int majorForLt6 = versionForLt6.Substring(1, 2).TryParseEx<int>();
        int majorForLt11 = versionForLt11.Substring(1, 2).TryParseEx<int>();
        isLt5 = majorForLt5 < 5;
        isLt6 = majorForLt6 < 6;
        isLt11 = majorForLt11 < 11;
        optList.Add("SOURCE_CPG_VERSION_LT_5", isLt5);
        optList.Add("SOURCE_CPG_VERSION_LT_6", isLt6);
        optList.Add("SOURCE_CPG_VERSION_LT_11", isLt11);
        optList.Add("SOURCE_CPG_VERSION_LT_17", versionForLt17.Substring(1, 2).TryParseEx<int>() < 17);
      }
      catch
      {
        // optList is passed by ref, and this method only adds flags when it is not null.
        if (optList == null)
          return;
        optList.Add("SOURCE_CPG_VERSION_LT_5", false);
        optList.Add("SOURCE_CPG_VERSION_LT_6", false);
        optList.Add("SOURCE_CPG_VERSION_LT_11", false);
        optList.Add("SOURCE_CPG_VERSION_LT_17", false);
      }
    }

    /// <summary>
    /// Walks all 96 flashcode positions and, for each option not already in optList, reads that
    /// option's field from the first VirtualRadioOptions record to decide its flag. Nothing is
    /// added when curDoc is null or that record set is empty.
    /// </summary>
    protected void BuildHOptionList(ref Dictionary<string, bool> optList)
    {
      bool isSet = false;
      for (int byteIndex = 0; byteIndex < 12; ++byteIndex)
      {
        for (int bitIndex = 0; bitIndex < 8; ++bitIndex)
        {
          int position = byteIndex * 8 + bitIndex + 1;
          IList<Option> optionsByPosition = this.m_FcodeTable.FLASHcode.GetOptionsByPosition(position);
          if (optionsByPosition != null)
          {
            foreach (Option option in optionsByPosition)
            {
              // Options already present, for example from the flashcode decode or the MVO, keep
              // their earlier value.
              if (!optList.ContainsKey(option.Name) && this.curDoc != null && (this.curDoc.Root.GetRecSetOfTopLevel("VirtualRadioOptions") != null && this.curDoc.Root.GetRecSetOfTopLevel("VirtualRadioOptions").TotalNum != 0))
              {
                IField field = this.curDoc.Root.GetRecSetOfTopLevel("VirtualRadioOptions")[0].GetField(option.OptionFieldName);
                int fieldValue = this.m_FcodeTable.GetFieldValue(field);
                // This one field counts as set when it holds 3. It also counts as set when it
                // holds 1, through the else branch below.
                if (option.OptionFieldName == "RadInfoLabtoolQA00569_7800MHZ_A42596" && fieldValue == 3)
                  isSet = true;
                // For band fields the flag is true only when the field holds the option's code
                // from m_dictFreqBand_FCVal. For example, QA00571 is set when the field is 4 and
                // not when it is 2. An option missing from the map stays false.
                if (option.OptionFieldName == "RadInfoLabtoolPrimaryBands_A23987" || option.OptionFieldName == "RadInfoLabtoolSecondaryBands_A23988")
                {
                  int bandCode = 0;
                  if (this.m_dictFreqBand_FCVal.TryGetValue(option.Name, out bandCode) && fieldValue == bandCode)
                    isSet = true;
                }
                else if (fieldValue == 1)
                  isSet = true;
                if (isSet)
                  optList.Add(option.Name, true);
                else
                  optList.Add(option.Name, false);
                // Reset for the next option, because isSet is declared outside the loops.
                isSet = false;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// The flashcode-based options are added first, so they take precedence over the values
    /// BuildHOptionList reads from the document. The version flags are added last.
    /// </summary>
    protected void BuildAllOptions(bool forComparedCodeplug = false)
    {
      this.BuildDictionaryOfAllOptionsFromFlashcode(this.m_flashCode);
      this.BuildHOptionList(ref this.m_dictAllOptions);
      this.AddDynamicOptions(ref this.m_dictAllOptions, forComparedCodeplug);
    }

    internal bool IsOptionAvailableForModel(string strHOption)
    {
      // Asks the engine, so it needs mte to have been built by Init.
      return this.mte.IsOptionAvailableForModel(strHOption);
    }

    /// <summary>
    /// Adds the fixed flags for an entry with an MVO. The model number maps to true, and PORTABLE
    /// and MOBILE follow the first letter of the model number. An empty flashcode stops after the
    /// fixed flags; a non-empty flashcode that fails validation throws FlashcodeLengthError.
    /// </summary>
    protected void BuildDictionaryOfAllOptionsFromFlashcode(string strFLASHcode)
    {
      this.m_dictAllOptions.Add("ALWAYS", true);
      this.m_dictAllOptions.Add("NEVER", false);
      this.m_dictAllOptions.Add("DEFAULT", true);
      this.m_dictAllOptions.Add("PORTABLE", !this.IsModelMobile);
      this.m_dictAllOptions.Add("MOBILE", this.IsModelMobile);
      // Here the deployment pair is guarded by FPS_DEPLOYMENT, while BuildNoMVOOptions checks
      // DEPOT_DEPLOYMENT.
      if (!this.m_dictAllOptions.ContainsKey("FPS_DEPLOYMENT"))
      {
        this.m_dictAllOptions.Add("FPS_DEPLOYMENT", false);
        this.m_dictAllOptions.Add("DEPOT_DEPLOYMENT", false);
      }
      this.m_dictAllOptions.Add(this.m_strModelNumber, true);
      if (string.IsNullOrEmpty(strFLASHcode))
        return;
      if (!FlashcodeValidator.Validate(strFLASHcode))
        throw new CommonException(CommonErrorCode.FlashcodeLengthError);
      this.AddHoptionsBasedOnFlashCode(strFLASHcode);
    }

    protected void AddHoptionsBasedOnFlashCode(string flashCode)
    {
      // Each decoded key is cast to HOption, and its tag is added with the decoded flag unless
      // that tag is already present.
      foreach (KeyValuePair<OptionDesc, bool> decode in FlashCodeUtility.GetHoptionsBasedOnFlashCode(this.m_FcodeTable, flashCode))
      {
        if (!this.m_dictAllOptions.ContainsKey(((HOption) decode.Key).OptionTag))
          this.m_dictAllOptions.Add(((HOption) decode.Key).OptionTag, decode.Value);
      }
    }

    /// <summary>
    /// Creates a new UtilityMack and sets its flags from the model type: 1 for MOBILE, 0 for
    /// PORTABLE and 2 for any other type, compared without regard to case. An empty model number is
    /// never treated as Freon.
    /// </summary>
    protected void UpdateUtilityMackModelType()
    {
      try
      {
        this.utilityMack = new UtilityMack();
        string modelType = string.Empty;
        if (this.mte != null)
          modelType = this.mte.GetModelNumberType(this.m_strModelNumber);
        else
          modelType = !this.IsModelMobile ? "PORTABLE" : "MOBILE";
        if (modelType.ToUpperInvariant() == "MOBILE")
          this.utilityMack.ReinitializeAndSetFlagsBasedOnModel(1);
        else if (modelType.ToUpperInvariant() == "PORTABLE")
          this.utilityMack.ReinitializeAndSetFlagsBasedOnModel(0);
        else
          this.utilityMack.ReinitializeAndSetFlagsBasedOnModel(2);
        if (string.IsNullOrEmpty(this.m_strModelNumber))
          this.utilityMack.IsFreon = false;
        else
          this.utilityMack.IsFreon = Cache.IsFreonModel(this.m_strModelNumber);
      }
      catch
      {
        // Any failure, including one in Cache.IsFreonModel, becomes this message key and the
        // original exception is not kept.
        throw new Exception("ID_UNABLETODETERMINERADIOMODELTYPE");
      }
    }

    /// <summary>
    /// Values are raw band field codes compared in BuildHOptionList; several tags share the same
    /// code.
    /// </summary>
    protected Dictionary<string, int> GetFreqBandFlashCodeRelations()
    {
      return new Dictionary<string, int>()
      {
        {
          "QA03056",
          6
        },
        {
          "GA00969",
          6
        },
        {
          "QA04832",
          7
        },
        {
          "QA00572",
          8
        },
        {
          "QA00576",
          8
        },
        {
          "GA00345",
          8
        },
        {
          "GA00346",
          8
        },
        {
          "GA00342",
          5
        },
        {
          "GA00341",
          4
        },
        {
          "QA00571",
          4
        },
        {
          "GA00344",
          5
        },
        {
          "GA00343",
          4
        },
        {
          "QA00575",
          4
        },
        {
          "GA00307",
          3
        },
        {
          "GA00306",
          2
        },
        {
          "QA00570",
          2
        },
        {
          "GA00309",
          3
        },
        {
          "GA00308",
          2
        },
        {
          "QA00574",
          2
        },
        {
          "QA00569",
          1
        },
        {
          "GA00244",
          1
        },
        {
          "QA00573",
          1
        },
        {
          "GA00225",
          1
        }
      };
    }
        /// <summary>
        /// Returns true and keeps the current number when the input is null or empty. "HK2060A" is
        /// stored exactly as given and refreshes utilityMack. Other input is trimmed, upper-cased
        /// and stripped of trailing NUL, space, CR and LF, and "SUPPORTEDFPSOPTIONS" is then
        /// accepted as is.
        /// </summary>
        protected bool SetModelNumber(string strModelNumber)
        {
            bool result = true;
            if (string.IsNullOrEmpty(strModelNumber))
                return true;
            if (strModelNumber.Equals("HK2060A"))
            {
                m_strModelNumber = strModelNumber;
                UpdateUtilityMackModelType();
            }
            else
            {
                strModelNumber = strModelNumber.Trim();
                strModelNumber = strModelNumber.ToUpperInvariant();
                char[] charsToTrim = { '\0', ' ', '\r', '\n' };
                strModelNumber = strModelNumber.TrimEnd(charsToTrim);
                
                if (strModelNumber == "SupportedFPSOptions".ToUpperInvariant())
                {
                    m_strModelNumber = strModelNumber;
                }
                else
                {
                    // The pattern requires a letter, two digits and a letter at the start. "
                    // a12bcdefghij " becomes "A12BCDEFGHIJ" and is stored, while "AB12CDEFGHIJ"
                    // returns false and leaves the previous number in place.
                    if (strModelNumber.Length < 12)
                        throw new CommonException(CommonErrorCode.InvalidArgument);
                    Regex rgx = new Regex(@"\A[A-Z]{1}\d{2}[A-Z]{1}.*");
                    if (rgx.Matches(strModelNumber).Count != 1)
                        result = false;
                    else
                        m_strModelNumber = strModelNumber;
                }
            }
            return result;
        }

        
        /// <summary>
        /// Any model number that does not start with "H", including an empty one, counts as mobile.
        /// </summary>
        protected bool IsModelMobile
    {
            get { return !m_strModelNumber.StartsWith("H", StringComparison.Ordinal); }
        }

    /// <summary>
    /// Removes dots and leading non-digits, then reads up to four groups of two digits each, with a
    /// single trailing digit forming its own group. "R09.02.00" becomes "090200", giving [9, 2, 0,
    /// 0]. Input with no digits is reduced to "0", which gives all zeros.
    /// </summary>
    protected int[] NormalizeSoftwareVersion(string strFWVersion)
    {
      int[] groups = new int[4];
      string digits = strFWVersion.Trim().Replace(".", "");
      while (!char.IsDigit(digits, 0))
      {
        if (digits.Length > 1)
          digits = digits.Substring(1);
        else
          digits = "0";
      }
      if (digits != "0")
      {
        for (int index = 0; digits.Length > 0 && index < groups.Length; ++index)
        {
          if (digits.Length == 1)
            int.TryParse(digits.Substring(0, 1), out groups[index]);
          else
            int.TryParse(digits.Substring(0, 2), out groups[index]);
          if (digits.Length >= 2)
            digits = digits.Substring(2);
          else
            digits = string.Empty;
        }
      }
      return groups;
    }

    public List<string> GetPCIFields()
    {
      return this.mte.PCIFieldsAndUpdateCriteria.Keys.ToList<string>();
    }

    /// <summary>
    /// Returns only the PCI fields whose criteria pass, each paired with true when its value is
    /// "TRUE".
    /// </summary>
    public List<KeyValuePair<string, bool>> GetPCIBitsToBeSet(string strHostVersion)
    {
      return this.GetPCIBitsInternal(strHostVersion, false);
    }

    /// <summary>
    /// Also includes fields whose criteria fail, paired with true when the value at the failing
    /// criterion is "FALSE".
    /// </summary>
    public List<KeyValuePair<string, bool>> GetPCIBitsForDepotCPCreation(string strHostVersion)
    {
      return this.GetPCIBitsInternal(strHostVersion, true);
    }

    /// <summary>
    /// On success, value is the third element of the last criterion; on failure, it is the third
    /// element of the failing criterion. Comparisons ignore case. A field with an empty criteria
    /// list passes with an empty value, so its pair is false.
    /// </summary>
    private List<KeyValuePair<string, bool>> GetPCIBitsInternal(string strHostVersion, bool addValueOnFalse)
    {
      List<KeyValuePair<string, bool>> pciBits = new List<KeyValuePair<string, bool>>();
      foreach (KeyValuePair<string, List<string[]>> keyValuePair in this.mte.PCIFieldsAndUpdateCriteria)
      {
        string key = keyValuePair.Key;
        List<string[]> defaultValues = keyValuePair.Value;
        string value = string.Empty;
        if (this.ValidatePciOptions(strHostVersion, defaultValues, ref value))
          pciBits.Add(new KeyValuePair<string, bool>(key, value.ToUpperInvariant() == MtfTrueValue));
        else if (addValueOnFalse)
          pciBits.Add(new KeyValuePair<string, bool>(key, value.ToUpperInvariant() == MtfFalseValue));
      }
      return pciBits;
    }

    /// <summary>
    /// Each criterion is [type, field value, result value]. REGION is checked against the document,
    /// FIRMWARE_VERSION against the host version, and any other type is handed to the engine as an
    /// option expression. Evaluation stops at the first criterion that fails.
    /// </summary>
    private bool ValidatePciOptions(string strHostVersion, List<string[]> defaultValues, ref string value)
    {
      bool criteriaMet = true;
      foreach (string[] criterion in defaultValues)
      {
        string criterionType = criterion[0];
        string strFldValue = criterion[1];
        // Assigned before the check, so a failing criterion still leaves its own result value for
        // the caller.
        value = criterion[2].Trim();
        if (criterionType.Equals(Region))
          criteriaMet &= this.IsRegionCriteriaMet(strFldValue);
        else if (criterionType.Equals(FirmwareVersion))
          criteriaMet &= this.IsFWCriteriaMet(strHostVersion, strFldValue);
        else
          criteriaMet &= this.mte.ModelTieringData.EvaluateOptions(criterionType);
        if (!criteriaMet)
          return false;
      }
      return criteriaMet;
    }

    /// <summary>
    /// Collects the FIRMWARE_VERSION thresholds of all PCI fields into one ascending list without
    /// duplicates.
    /// </summary>
    public List<string> GetPCIFirewareVersions()
    {
      List<string> PCIFWVersionList = new List<string>();
      foreach (KeyValuePair<string, List<string[]>> keyValuePair in this.mte.PCIFieldsAndUpdateCriteria)
      {
        foreach (string[] criterion in keyValuePair.Value)
        {
          string strFWVersion = criterion[1];
          if (criterion[0].Equals(FirmwareVersion))
            this.ConstructSortedPCIFWVersionList(ref PCIFWVersionList, strFWVersion);
        }
      }
      if (!PCIFWVersionList.Contains(MinimalCodeplugVersion))
        PCIFWVersionList.Insert(0, MinimalCodeplugVersion);
      return PCIFWVersionList;
    }

    /// <summary>
    /// Trailing non-digits are removed first, and a string reduced to a single non-digit character
    /// is dropped. Because the last character is then a digit, the prefix scan that follows always
    /// stops.
    /// </summary>
    protected void ConstructSortedPCIFWVersionList(ref List<string> PCIFWVersionList, string PCIFWVersion)
    {
      if (string.IsNullOrEmpty(PCIFWVersion))
        return;
      for (; !char.IsDigit(PCIFWVersion, PCIFWVersion.Length - 1); PCIFWVersion = PCIFWVersion.Substring(0, PCIFWVersion.Length - 1))
      {
        if (PCIFWVersion.Length <= 1)
          return;
      }
      int index;
      for (index = 0; !char.IsDigit(PCIFWVersion, index); ++index)
        ;
      string prefix = PCIFWVersion.Substring(0, index);
      string digits = PCIFWVersion.Substring(index);
      // Inserts a dot after every two digits. "R090200" has prefix "R" and digits "090200", so
      // dotCount is 2 and dots go in at indexes 2 and 5, giving "R09.02.00".
      int dotCount = digits.Length / 2 - 1;
      for (int dot = 0; dot < dotCount; ++dot)
        digits = digits.Insert((dot + 1) * 2 + dot, ".");
      string version = prefix + digits;
      if (PCIFWVersionList.Contains(version))
        return;
      bool inserted = false;
      // Inserts before the first entry that CompareVersion finds larger, and appends otherwise,
      // which keeps the list ascending.
      for (int listIndex = 0; listIndex < PCIFWVersionList.Count; ++listIndex)
      {
        if (this.CompareVersion(PCIFWVersionList[listIndex], version) > 0)
        {
          PCIFWVersionList.Insert(listIndex, version);
          inserted = true;
          break;
        }
      }
      if (inserted)
        return;
      PCIFWVersionList.Insert(PCIFWVersionList.Count, version);
    }

    /// <summary>
    /// True only when the document has a VirtualRadioOptions record whose regional governance field
    /// equals strRegion.
    /// </summary>
    protected bool IsRegionCriteriaMet(string strRegion)
    {
      if (this.curDoc == null)
        return false;
      IRecSet recSetOfTopLevel = this.curDoc.Root.GetRecSetOfTopLevel("VirtualRadioOptions");
      if (recSetOfTopLevel != null && recSetOfTopLevel.TotalNum > 0 && (recSetOfTopLevel[0].GetField("RadInfoGeneralRegionalGovernance_A36710") as IListField).Value == strRegion)
        return true;
      return false;
    }

    /// <summary>
    /// Compares only the first two groups. Host "R10.00.00" against minimum "R09.05.00" passes
    /// because 10 &gt; 9, while "R09.04" against "R09.05" fails because 4 &lt; 5. The later groups
    /// are ignored.
    /// </summary>
    protected bool IsFWCriteriaMet(string strFWVersion, string strFieldMinHost)
    {
      bool isMet = false;
      int[] hostGroups = this.NormalizeSoftwareVersion(strFWVersion);
      int[] minimumGroups = this.NormalizeSoftwareVersion(strFieldMinHost);
      if (hostGroups[0] >= minimumGroups[0])
      {
        if (hostGroups[0] > minimumGroups[0])
          isMet = true;
        else
          isMet = hostGroups[1] >= minimumGroups[1];
      }
      return isMet;
    }

    /// <summary>
    /// Returns -1, 0 or 1 by comparing the integer forms of the two versions.
    /// </summary>
    protected int CompareVersion(string version1, string version2)
    {
      version1 = this.StripNonDigitsAtTwoEnds(version1);
      version2 = this.StripNonDigitsAtTwoEnds(version2);
      int value1 = this.ConvertVersionToInt(version1);
      int value2 = this.ConvertVersionToInt(version2);
      return value1 <= value2 ? (value1 != value2 ? -1 : 0) : 1;
    }

    /// <summary>
    /// Weights each dot-separated part by a power of 100, starting at 100 to the number of parts.
    /// "09.02.00" gives 9 * 100^3 + 2 * 100^2 + 0 * 100 = 9,020,000. Versions with different part
    /// counts are scaled differently, so "9.2" gives 90,200.
    /// </summary>
    protected int ConvertVersionToInt(string versionStr)
    {
      int value = 0;
      versionStr = this.StripNonDigitsAtTwoEnds(versionStr);
      string[] parts = versionStr.Split('.');
      for (int index = 0; index < parts.Length; ++index)
        value += (int) (parts[index].TryParseEx<int>() * Math.Pow(100.0, (parts.Length - index)));
      return value;
    }

    /// <summary>
    /// Removes non-digits from the end first and then from the start. A string with no digits at
    /// all returns empty.
    /// </summary>
    protected string StripNonDigitsAtTwoEnds(string versionStr)
    {
      while (!char.IsDigit(versionStr, versionStr.Length - 1))
      {
        if (versionStr.Length > 1)
          versionStr = versionStr.Substring(0, versionStr.Length - 1);
        else
          return string.Empty;
      }
      while (!char.IsDigit(versionStr, 0))
      {
        if (versionStr.Length > 1)
          versionStr = versionStr.Substring(1);
        else
          return string.Empty;
      }
      return versionStr;
    }

    /// <summary>
    /// Returns false when the flashcode fails validation, the engine does not know the model, or
    /// decoding does not yield 12 bytes. It also fails when a set option is not available for the
    /// model, when no option at a position decodes to 0 or its own value, or when a set bit lies
    /// outside every option's mask.
    /// </summary>
    public bool ValidateModelNumberAndFlashcode()
    {
      if (!FlashcodeValidator.Validate(this.m_flashCode) || !this.FindModel(this.m_strModelNumber))
        return false;
      bool foundUnavailableOption = false;
      byte[] decodedBytes = new byte[0];
      FlashcodeDecoder.Decode(this.m_flashCode, ref decodedBytes);
      if (decodedBytes == null || decodedBytes.Length != 12)
        return false;
      bool isValid = true;
      using (FlashcodeTable flashcodeTable = new FlashcodeTable(this.ProductFamily))
      {
        flashcodeTable.InitTable(this.m_strModelNumber);
        int[] bitsWithoutOptionStart = new int[96];
        int[] coveredPositions = new int[96];
        for (int byteIndex = 0; byteIndex < 12 && !foundUnavailableOption; ++byteIndex)
        {
          int byteValue = decodedBytes[byteIndex];
          for (int bitIndex = 0; bitIndex < 8 && !foundUnavailableOption; ++bitIndex)
          {
            int position = byteIndex * 8 + bitIndex + 1;
            IList<Option> optionsByPosition = flashcodeTable.FLASHcode.GetOptionsByPosition(position);
            if (optionsByPosition != null)
            {
              bool matchesAnOption = false;
              foreach (Option option in optionsByPosition)
              {
                int decodedValue = option.Mask.Apply(byteValue, MaskApplication.Field);
                // An option that is unavailable for the model but set in the flashcode ends the
                // scan; the break leaves only the foreach loop, and the loop conditions stop the
                // outer loops.
                if (!this.IsOptionAvailableForModel(option.Name) && decodedValue == option.BitsValue)
                {
                  foundUnavailableOption = true;
                  break;
                }
                // Records every position covered by the option's mask width. An option at position
                // 5 with BitSize 3 covers positions 5, 6 and 7, so a set bit at position 6 is
                // allowed.
                for (int offset = 0; offset < option.Mask.BitSize; ++offset)
                  coveredPositions[position - 1 + offset] = position + offset;
                if (decodedValue == 0 || decodedValue == option.BitsValue)
                  matchesAnOption = true;
              }
              if (!matchesAnOption)
                isValid = false;
            }
            else
            {
              // BitArray numbers a byte's bits from the least significant one, so index 8 - bitIndex
              // - 1 makes position 1 the top bit of byte 0, position 8 its lowest bit and position
              // 9 the top bit of byte 1.
              BitArray bitArray = new BitArray(new byte[1]{ (byte) byteValue });
              if (bitArray[8 - bitIndex - 1])
                bitsWithoutOptionStart[position - 1] = position;
            }
          }
        }
        if (foundUnavailableOption)
        {
          isValid = false;
        }
        else
        {
          // Each set bit at a position with no option is valid only if some option's mask reaches
          // it.
          for (int index = 0; index < bitsWithoutOptionStart.Length; ++index)
          {
            int bitPosition = bitsWithoutOptionStart[index];
            if (bitPosition != 0 && Array.IndexOf<int>(coveredPositions, bitPosition) == -1)
              isValid = false;
          }
        }
      }
      return isValid;
    }

    public bool ValidateFlashcode(List<string> hOptions)
    {
      bool matches = true;
      // Regenerates the flashcode from the given tags with the current portable and Freon flags
      // and compares it with the stored flashcode using string.Equals.
      if (!FlashcodeGenerator.CalculateFlashcodeByHOption(this.m_FcodeTable, hOptions, this.utilityMack.IsPortable, this.utilityMack.IsFreon).Equals(this.m_flashCode))
        matches = false;
      return matches;
    }

    internal bool FindModel(string strModelNumber)
    {
      // Trims the model number before asking the engine.
      return this.mte.IsModelNumberValid(strModelNumber.Trim());
    }

    public void ProcessRecordset(IRecSet blRecset)
    {
      this.ProcessRecset(blRecset);
    }

    /// <summary>
    /// A no-MVO entry never tiers out a recordset; otherwise the base rules apply.
    /// </summary>
    protected override void ProcessRecordsetTieredOut(IRecSet blRecset, bool familyTieredOut)
    {
      if (this.isNoMVO)
      {
        blRecset.TieredOut = false;
      }
      else
      {
        base.ProcessRecordsetTieredOut(blRecset, familyTieredOut);
      }
    }

    public void ProcessField(IField blField)
    {
      this.ProcessFieldInternal(blField, false);
    }

    protected override void SetFieldIsMVODynamic(IField blField)
    {
      // Copies the engine's current IsPossbileMVODynamic flag onto the field.
      blField.IsPossbileMVODynamic = this.mte.ModelTieringData.IsPossbileMVODynamic;
    }

    /// <summary>
    /// For no-MVO entries, a list choice takes its visibility from the engine's ValueList when its
    /// condition type is UIANDRM, RMONLY or OLDVALUE; every other choice is shown. Entries with an
    /// MVO use the base rules.
    /// </summary>
    protected override void ProcessFieldValueList(IField blField)
    {
      if (this.isNoMVO)
      {
        if (!(blField is IListField))
          return;
        IList<KeyValuePair<int, ValueChoiceInfo>> valueChoiceMap = (blField as IListField).ValueChoiceMap;
        if (valueChoiceMap == null || valueChoiceMap.Count <= 0)
          return;
        foreach (KeyValuePair<int, ValueChoiceInfo> keyValuePair in valueChoiceMap)
        {
          if (this.mte.ModelTieringData.ConditionTypes.ContainsKey(keyValuePair.Value.Name) && (this.mte.ModelTieringData.ConditionTypes[keyValuePair.Value.Name] == ConditionType.UIANDRM || (this.mte.ModelTieringData.ConditionTypes[keyValuePair.Value.Name] == ConditionType.RMONLY || this.mte.ModelTieringData.ConditionTypes[keyValuePair.Value.Name] == ConditionType.OLDVALUE)))
            keyValuePair.Value.Visibility = this.mte.ModelTieringData.ValueList[keyValuePair.Value.Name];
          else
            keyValuePair.Value.Visibility = true;
        }
      }
      else
        base.ProcessFieldValueList(blField);
    }

    /// <summary>
    /// Resolves every default value in the engine's per-record table through the resource helper,
    /// replacing each stored ID with the value returned. The field itself is only checked to be a
    /// string field.
    /// </summary>
    protected override void ProcessResourceStringField(IField blField)
    {
      if (!(blField is IStrField))
        return;
      foreach (KeyValuePair<int, Dictionary<int, string>> keyValuePair in this.mte.ModelTieringData.DefaultValuesPerRecords)
      {
        // The keys are copied to a list first, so values are assigned outside any enumeration of
        // the same dictionary.
        foreach (int index in new List<int>(keyValuePair.Value.Keys))
          keyValuePair.Value[index] = RFResourceHelper.Instance().GetRFResourceValueByResourceID(keyValuePair.Value[index], null);
      }
    }

    /// <summary>
    /// Applies a per-record default to the field. Structure nodes and fields without defaults are
    /// skipped. The break ends only the inner loop, so a later DefaultValuePerRecordObj that
    /// matches can overwrite an earlier one.
    /// </summary>
    protected override void ProcessDefaultValuesPerRecord(IField blField)
    {
      if (this.IsStructureNode(blField) || blField.DefaultValuePerRecords == null || blField.DefaultValuePerRecords.Count <= 0)
        return;
      foreach (DefaultValuePerRecordObj perRecordObj in blField.DefaultValuePerRecords)
      {
        foreach (KeyValuePair<int, string> keyValuePair in perRecordObj.DefaultValues)
        {
          int recNum = blField.Parent.RecNum;
          DocMode docMode = blField.Document.DocMode;
          SetType setType = blField.Parent.RecSet.RecSetType;
          if (docMode == DocMode.Normal)
          {
            // In Normal mode, a List set matches the key equal to the record number, so record 3
            // with defaults {1: "a", 3: "b"} gets "b". A Single set matches when TopRecordNumber
            // equals the record number.
            if (setType == SetType.List && keyValuePair.Key == recNum || setType == SetType.Single && perRecordObj.TopRecordNumber == recNum)
            {
              this.SetFieldValue(blField, keyValuePair.Value, true, false);
              break;
            }
          }
          // In Programmer mode, a Single set takes the first default of each object regardless of
          // record number.
          if (docMode == DocMode.Programmer && (setType == SetType.List && keyValuePair.Key == recNum || setType == SetType.Single))
          {
            this.SetFieldValue(blField, keyValuePair.Value, true, false);
            break;
          }
        }
      }
    }


		/// <summary>
		/// Builds a bare MVOEntry without options or a flashcode.
		/// </summary>
		public static MVOEntry CreateEntry(ProductFamily productFamily, BLVersion version, RegionName region, string modelNumber)
		{
			return new MVOEntry
			{
				Productfamily = productFamily,
				Version = version,
				ModelNumber = modelNumber,
				Region = region
			};
		}

		protected override PACType CurPac
		{
			get
			{
				// Matches the PAC type that the public constructor passes to Init.
				return PACType.BluPAC;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the flashcode table only on an explicit Dispose; the field keeps its reference
		/// afterwards.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{

			if (disposing && m_FcodeTable != null)
			{
				m_FcodeTable.Dispose();
			}
		}

		public Dictionary<string, MTFData> GetMTFData(Dictionary<string, string> fieldsName)
		{
			return GetMTFDataInCurrentMVO(fieldsName);
		}

		public void SetPossibleFPSDefaultValue(IField blField)
		{
			// Sets the field's possible FPS default only when tiering data exists for this
			// recordset and field name, taking the value from the engine afterwards.
			if (GetFieldMTFData(blField.Parent.RecSet.Name, blField.Name))
			{
				blField.PossbileFPSDefaultValue = mte.ModelTieringData.PossibleFPSDefaultValue;
			}
		}

		public void ProcessSpecailRecordset(IRecSet blRecset)
		{
			// Only the two transmit power recordsets are processed; all others are left unchanged.
			if (blRecset.Name == "TxPowerLevels" || blRecset.Name == "TxPowerLevelsbyFrequencyRange")
			{
				ProcessRecset(blRecset);
			}
		}

		Dictionary<string, int> IModelTiering.GetRecsetNumber(List<string> recsetName)
		{

            // The explicit interface member forwards to the inherited GetRecsetNumber.
            return GetRecsetNumber(recsetName);
        }
	}
}
