namespace ASTRO.Utility
{
    /// <summary>
    /// The radio type flags of one model.
    /// </summary>
    public class UtilityMack
    {
        public bool IsMobile { get; private set; }
        public bool IsPortable { get; private set; }
        public bool IsFreon { get; set; }
        public string ProductModelId { get; set; }

        /// <summary>
        /// Resets the flags for a model type: 1 mobile, 0 portable, and 2 for a model that was not
        /// given, which counts as both.
        /// </summary>
        public void ReinitializeAndSetFlagsBasedOnModel(int modelType)
        {
            IsFreon = false;
            IsMobile = modelType != 0;
            IsPortable = modelType != 1;
        }
    }
}
