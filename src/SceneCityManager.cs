/*
 * Empty holder that SceneCity.CheckSceneCity creates and ClearSceneCity drops.
 */
using UnityEngine;

using Common;
using Thread;
using Maths;
using Proto_JavaNet;

public class SceneCityManager
{
	public SceneCityManager()
	{
    }
}
