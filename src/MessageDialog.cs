/*
 * Shows a message.
 */
using UnityEngine.UI;

public class MessageDialog : Dialog
{
    public Text LBL_MSG;

    public override void Show(DialogParams dialogParams)
    {
        base.Show(dialogParams);
        // Params must be a MessageDialogParams; null fails on reading msg, and another type fails
        // the cast.
        LBL_MSG.text = ((MessageDialogParams)dialogParams).msg;
    }
}
