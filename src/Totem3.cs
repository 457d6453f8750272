/// <summary>
/// The boss's second middle phase, hit as Totem2 is.
/// </summary>
public class Totem3 : Totem2 {
}
