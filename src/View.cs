/*
 * Base of every screen. ViewManager shows a view, then calls Setup, PreWalkIn and, when PreWalkIn
 * returns true, WalkedIn; WalkedOut runs before it is hidden.
 */
using UnityEngine;

public class View : MonoBehaviour
{
    public virtual void Setup(ViewParams viewParams)
    {
    }

    public virtual void Refresh()
    {
    }

    public virtual bool PreWalkIn()
    {
        return true;
    }

    public virtual void WalkedIn()
    {
    }

    public virtual void WalkedOut()
    {
    }
}
