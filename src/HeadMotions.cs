/// <summary>
/// The head motions the player makes on the beat.
/// </summary>
public enum HeadMotions {
  Nod,
  SideNod,
  Chicken
}
