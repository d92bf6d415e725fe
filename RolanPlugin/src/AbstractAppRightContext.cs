namespace RolanPlugin
{
    /// <summary>
    /// アプリケーションの右クリックに使うインターフェース
    /// </summary>
    public abstract class AbstractAppRightContext: IAppRightContext
    {
        /// <summary>
        /// Subclasses supply only the name and the click action. By default items accept files and
        /// reject folders, so override either property to change which entries show this item.
        /// </summary>
        public abstract string ItemName { get; }
        
        /// <summary>
        /// サブメニューのクリック時に呼ばれます
        /// </summary>
        /// <param name="path">アプリケーションのパス</param>
        /// <param name="arguments">登録時の引数</param>
        public abstract void OnClicked(string path, string arguments);
        
        /// <summary>
        /// ファイルを開けるかどうか
        /// </summary>
        virtual public bool AcceptsFile { get { return true; } }
        
        /// <summary>
        /// フォルダを開けるかどうか
        /// </summary>
        virtual public bool AcceptsDirectory { get { return false; } }
    }
}
