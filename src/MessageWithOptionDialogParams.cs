/*
 * Params of a message with two buttons: their labels and what each runs.
 */
using System;

public class MessageWithOptionDialogParams : MessageDialogParams
{
    public string option;
    public string defaultOption;
    public Action OnBackButton;
    public Action OnOptionButton;
}
