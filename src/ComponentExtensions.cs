using UnityEngine;

public static class ComponentExtensions
{
  public static bool Is<T> (this Component component)
  {
    // A null component gives false.
    return component is T;
  }
}
