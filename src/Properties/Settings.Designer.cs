using System.Configuration;

namespace de_rentarix_find2bix.Properties
{
  /// <summary>
  /// The user settings of the program. The defaults are the main window's start values.
  /// </summary>
  public sealed class Settings : ApplicationSettingsBase
  {
    private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

    public static Settings Default
    {
      get { return defaultInstance; }
    }

    [UserScopedSettingAttribute()]
    [DefaultSettingValueAttribute("False")]
    public bool ConserveLastSearch
    {
      get { return ((bool)(this["ConserveLastSearch"])); }
      set { this["ConserveLastSearch"] = value; }
    }

    [UserScopedSettingAttribute()]
    [DefaultSettingValueAttribute("")]
    public string TB_BaseDir
    {
      get { return ((string)(this["TB_BaseDir"])); }
      set { this["TB_BaseDir"] = value; }
    }

    [UserScopedSettingAttribute()]
    [DefaultSettingValueAttribute("True")]
    public bool RB_FilterFileSize
    {
      get { return ((bool)(this["RB_FilterFileSize"])); }
      set { this["RB_FilterFileSize"] = value; }
    }

    [UserScopedSettingAttribute()]
    [DefaultSettingValueAttribute("≥")]
    public string CB_FileSize_Rel
    {
      get { return ((string)(this["CB_FileSize_Rel"])); }
      set { this["CB_FileSize_Rel"] = value; }
    }

    [UserScopedSettingAttribute()]
    [DefaultSettingValueAttribute("0")]
    public string TB_Value_FilterFileSize
    {
      get { return ((string)(this["TB_Value_FilterFileSize"])); }
      set { this["TB_Value_FilterFileSize"] = value; }
    }

    [UserScopedSettingAttribute()]
    [DefaultSettingValueAttribute("Bytes")]
    public string CB_Unit_FilterFileSize
    {
      get { return ((string)(this["CB_Unit_FilterFileSize"])); }
      set { this["CB_Unit_FilterFileSize"] = value; }
    }

    [UserScopedSettingAttribute()]
    [DefaultSettingValueAttribute("False")]
    public bool RB_PathLength
    {
      get { return ((bool)(this["RB_PathLength"])); }
      set { this["RB_PathLength"] = value; }
    }

    [UserScopedSettingAttribute()]
    [DefaultSettingValueAttribute("≥")]
    public string CB_Operator_FilterPathLength
    {
      get { return ((string)(this["CB_Operator_FilterPathLength"])); }
      set { this["CB_Operator_FilterPathLength"] = value; }
    }

    [UserScopedSettingAttribute()]
    [DefaultSettingValueAttribute("200")]
    public int NUD_Value_FilterPathLength
    {
      get { return ((int)(this["NUD_Value_FilterPathLength"])); }
      set { this["NUD_Value_FilterPathLength"] = value; }
    }

    [UserScopedSettingAttribute()]
    [DefaultSettingValueAttribute("True")]
    public bool CB_ShowFiles
    {
      get { return ((bool)(this["CB_ShowFiles"])); }
      set { this["CB_ShowFiles"] = value; }
    }

    [UserScopedSettingAttribute()]
    [DefaultSettingValueAttribute("True")]
    public bool CB_ShowDirs
    {
      get { return ((bool)(this["CB_ShowDirs"])); }
      set { this["CB_ShowDirs"] = value; }
    }
  }
}
