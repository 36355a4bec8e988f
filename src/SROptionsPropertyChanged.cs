/// <summary>
/// Delegate type for callbacks that report which named property changed on the sending object.
/// </summary>
public delegate void SROptionsPropertyChanged(object sender, string propertyName);
