/*
 * Params of a message dialog: the message shown.
 */
public class MessageDialogParams : DialogParams
{
    public string msg;
}
