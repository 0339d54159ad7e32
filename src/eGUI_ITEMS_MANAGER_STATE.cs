/// <summary>
/// A screen's state: it takes input only when Settled.
/// </summary>
public enum eGUI_ITEMS_MANAGER_STATE
{
	EntryAnimation,
	Settled,
	ExitAnimation
}
