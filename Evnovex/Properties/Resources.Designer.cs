namespace Evnovex.Properties
{
    /// <summary>
    /// 文字列リソース（Resources.resx）
    /// </summary>
    internal class Resources
    {
        static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("Evnovex.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string ApplicationName => ResourceManager.GetString("ApplicationName");
        internal static string ApplicationVersion => ResourceManager.GetString("ApplicationVersion");
        internal static string CopyRight => ResourceManager.GetString("CopyRight");
        internal static string SystemFile => ResourceManager.GetString("SystemFile");
        internal static string SystemFileProduct => ResourceManager.GetString("SystemFileProduct");
    }
}
