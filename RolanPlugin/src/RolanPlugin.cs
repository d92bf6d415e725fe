namespace RolanPlugin
{
    /// <summary>
    /// 右クリック拡張の共通インターフェース
    /// </summary>
    public interface IRolanRightContext
    {
    }

    /// <summary>
    /// 空白右クリ拡張インターフェース
    /// </summary>
    public interface IEmptyRightContext : IRolanRightContext
    {
        /// <summary>
        /// 右クリックに表示されるアイテム名
        /// </summary>
        string ItemName { get; }
        
        /// <summary>
        /// 右クリックの項目がクリックされた時に呼ばれます。
        /// アプリケーション一つしか返せないので、
        /// 複数作る場合はAppInfoを複数作ることをお勧め
        /// </summary>
        /// <returns>クリックされたときに起動するアプリケーション</returns>
        object OnClicked();
    }
    
    /// <summary>
    /// アプリケーションの右クリックに使うインターフェース
    /// </summary>
    public interface IAppRightContext: IRolanRightContext
    {
        /// <summary>
        /// ファイルを開けるかどうか
        /// </summary>
        bool AcceptsFile { get; }
        
        /// <summary>
        /// フォルダを開けるかどうか
        /// </summary>
        bool AcceptsDirectory { get; }

        /// <summary>
        /// サブメニューのアイテム名
        /// </summary>
        string ItemName { get; }
        
        /// <summary>
        /// サブメニューのクリック時に呼ばれます
        /// </summary>
        /// <param name="path">アプリケーションのパス</param>
        /// <param name="arguments">登録時の引数</param>
        void OnClicked(string path,string arguments);
    }
}
