/// <summary>
/// Declares an empty plain class with no members.
/// </summary>
public class MenuItems {
}
