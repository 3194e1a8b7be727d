/// <summary>
/// Raised when the rate popup closes; true when the ad banner may come back.
/// </summary>
public delegate void CloseRateThisApp(bool restoreAdd);
