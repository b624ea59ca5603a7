/*
 * One fighter's config: its index and the Spine skin that draws it.
 */
public class ConfigFighterRecord
{
    public int index;
    public string skin_name;
}
