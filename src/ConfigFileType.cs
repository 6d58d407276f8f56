/// <summary>
/// Names two kinds of configuration file; default(ConfigFileType) is WebConfig, value zero.
/// </summary>
public enum ConfigFileType
{
    WebConfig,
    AppConfig
}
