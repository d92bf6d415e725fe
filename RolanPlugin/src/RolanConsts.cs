/*
 * Holds static state shared with plugins: two path strings, a computed path that expands a
 * "%rolan%" token, and delegate fields through which plugins add apps, refresh icons and list
 * apps. Each delegate field is null until assigned, so calling it earlier throws.
 */
using System;
using System.Collections.Generic;

namespace RolanPlugin
{
    public class RolanConsts
    {
        public delegate void AddAppDelegate(string file,string arguments);
        public delegate void UpdateCurrentTabAppIconsDelegate();
        
        // 以下二つの空間からロードする方法が不明なので、
        // 内部プロパティで際リロードさせる
        public static string AppLoaderFilePath = "";
        public static string RolanFilePath = "";

        static public string AppLoaderFilePathReal
        {
            get
            {
                // Replaces every "%rolan%" with RolanFilePath's folder plus one backslash. For
                // example, "C:\Tools\Rolan.exe" with "%rolan%loader.dll" gives
                // "C:\Tools\loader.dll", and TrimEnd stops a root folder like "C:\" from doubling
                // its separator.
                return AppLoaderFilePath.Replace(
        "%rolan%",
        System.IO.Path.GetDirectoryName(
            RolanFilePath).TrimEnd(new char[] { '\\' }) + "\\");
            }
        }

        /// <summary>
        /// プラグインから操作できるアプリケーションを追加する最もシンプルな方法
        /// </summary>
        public static AddAppDelegate AddApp;
        
        /// <summary>
        /// アプリケーションのアイコンを再設定させます
        /// </summary>
        public static UpdateCurrentTabAppIconsDelegate UpdateCurrentTabAppIcons;

        /// <summary>
        /// 全てのタブの登録アプリケーションを取得します
        /// </summary>
        public static Func<List<AppInfo>> GetAllApps;

        /// <summary>
        /// 表示中のタブの登録アプリケーションを取得します
        /// </summary>
        public static Func<List<AppInfo>> GetCurrentApps;
    }

    /// <summary>
    /// アプリケーション情報
    /// </summary>
    public class AppInfo
    {
        public string Path { get; set; }
        public string Arguments { get; set; }
    }
}
