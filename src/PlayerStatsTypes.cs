/*
 * Empty types: Status and PlayerStatsObject only pass a Java object pointer to JavaObjWrapper, and
 * the three interfaces declare nothing.
 */
using System;

public class Status : Google.Developers.JavaObjWrapper
{
	public Status(System.IntPtr jobj) : base(jobj)
	{
	}
}

public class PlayerStatsObject : Google.Developers.JavaObjWrapper, PlayerStats
{
	public PlayerStatsObject(System.IntPtr jobj) : base(jobj)
	{
	}
}

public interface PlayerStats
{
}

public interface LoadPlayerStatsResult
{
}

public interface Result
{
}
