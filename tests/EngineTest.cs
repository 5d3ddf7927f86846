using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with an empty engine and the game's static state as at launch.
/// </summary>
public abstract class EngineTest
{
	protected const float Frame = 1f / 30f;

	private static readonly Dictionary<FieldInfo, object> atLaunch = new Dictionary<FieldInfo, object>();

	static EngineTest()
	{
		foreach (FieldInfo field in typeof(MainStatus).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
		{
			atLaunch[field] = Copy(field.GetValue(null));
		}
	}

	protected EngineTest()
	{
		EngineHost.Reset(1);
		foreach (KeyValuePair<FieldInfo, object> pair in atLaunch)
		{
			pair.Key.SetValue(null, Copy(pair.Value));
		}
	}

	/// <summary>A deep copy of the game's tables: arrays, lists and map confirms.</summary>
	private static object Copy(object value)
	{
		System.Array array = value as System.Array;
		if (array != null)
		{
			array = (System.Array)array.Clone();
			for (int i = 0; array.Rank == 1 && i < array.Length; i++)
			{
				array.SetValue(Copy(array.GetValue(i)), i);
			}
			return array;
		}
		IList list = value as IList;
		if (list != null)
		{
			IList copy = (IList)System.Activator.CreateInstance(value.GetType());
			foreach (object item in list)
			{
				copy.Add(Copy(item));
			}
			return copy;
		}
		MapConfirm confirm = value as MapConfirm;
		return confirm == null ? value : new MapConfirm { MapId = confirm.MapId, MapBranchId = confirm.MapBranchId, IsConfirm = confirm.IsConfirm };
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			EngineHost.Step(Frame);
		}
	}

	/// <summary>A top object built inactive: set its fields, then SetActive(true).</summary>
	protected static GameObject Make(string name)
	{
		GameObject obj = new GameObject(name);
		obj.SetActive(false);
		return obj;
	}
}
