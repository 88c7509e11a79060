/// <summary>
/// Global mode enum outside any namespace: Picker is 0, CountDown is 1.
/// </summary>
public enum ModelState
{
    Picker = 0,
    CountDown = 1
}
