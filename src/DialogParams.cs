/*
 * What a dialog is handed when it opens.
 */
public class DialogParams
{
}
