/*
 * The game's config data, read from the files in Data/.
 */
using System;
using System.IO;
using System.Text.Json;

public static class ConfigDataManager
{
    public static ConfigFighter configFighter = JsonSerializer.Deserialize<ConfigFighter>(
        File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "ConfigFighter.json")),
        new JsonSerializerOptions { IncludeFields = true });
}
