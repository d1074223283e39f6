/*
 * Wraps one Action delegate in a class marked Serializable.
 */
using System;
using UnityEngine;

[Serializable]
public class ActionStorage
{
  public Action action;
}
