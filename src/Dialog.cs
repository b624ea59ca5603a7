/*
 * Base of every dialog: Show opens it with its params, OnClose closes it.
 */
using UnityEngine;

public class Dialog : MonoBehaviour
{
    public virtual void Show(DialogParams dialogParams)
    {
        gameObject.SetActive(true);
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }
}
