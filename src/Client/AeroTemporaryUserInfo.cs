namespace SelviRio.Plugins.Client
{
    /// <summary>
    /// Temporary SelviRio user created by the server (JSON reply), used to open the Asset Manager pages without a login prompt.
    /// </summary>
    public class AeroTemporaryUserInfo
    {
        public string username { get; set; }
        public string password { get; set; }
    }
}
