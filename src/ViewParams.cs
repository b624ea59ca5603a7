/*
 * What a view is handed when it is shown.
 */
public class ViewParams
{
}
