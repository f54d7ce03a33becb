using System;

/// <summary>
/// The power-up items: how many of them the player could upgrade now, announced on each change.
/// </summary>
public class PowerupLogic
{
    private int couldUpgradeItemNumbers;

    private PowerupLogic() { }

    public event Action<int> OnCouldUpgradeNumChangeEvent;

    public int CouldUpgradeItemNumbers
    {
        get
        {
            return couldUpgradeItemNumbers;
        }
        set
        {
            couldUpgradeItemNumbers = value;
            if (OnCouldUpgradeNumChangeEvent != null)
            {
                OnCouldUpgradeNumChangeEvent(value);
            }
        }
    }
}
