/*
 * The fighters' config: one record a fighter, by index.
 */
public class ConfigFighter
{
    public ConfigFighterRecord[] records;
}
