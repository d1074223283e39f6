using UnityEngine;

public static class ComponentExtensions
{
  public static bool Is<T> (this Component component)
  {
    // Casting to object lets the test compile for any T. A null component gives false.
    return (object) component is T;
  }
}
