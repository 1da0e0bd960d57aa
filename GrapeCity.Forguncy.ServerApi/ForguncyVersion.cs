using System;
namespace GrapeCity.Forguncy.ServerApi
{
  /// <summary>
  /// Server API 版本信息
  /// </summary>
  static class ForguncyVersion
  {
    /// <summary>
    /// 获取版本号字符串。
    /// </summary>
    public const string VersionString = "2.2.4.0";

    /// <summary>
    /// 获取产品全称。
    /// </summary>
    public const string ProductName = "Forguncy 2.0";

    /// <summary>
    /// 获取升级标记
    /// </summary>
    public const string UpdateString = "";

    /// <summary>
    /// 获取版权声明文字
    /// </summary>
    public const string AssemblyCopyright = "Copyright © 2014-2017 GrapeCity inc.";

    /// <summary>
    /// 版权声明显示字符串
    /// </summary>
    public const string AssemblyCopyrightDisplay
        = "Copyright © 2014-2017 GrapeCity inc. All rights reserved.";

    /// <summary>
    /// 版本对象
    /// </summary>
    public static readonly Version Version
        = new Version(VersionString);

    /// <summary>
    /// Version String: Main Version 
    /// </summary>
    public static readonly string MainVersionString
        = "v" + Version.Major;


    /// <summary>
    /// License Version Number
    /// </summary>
    public static int LicenseVersionNumber = 7778;

    /// <summary>
    /// License中表示国内的版本号
    /// </summary>
    public static int LicenseVersionNumber_CN = -7778;
  }
}
