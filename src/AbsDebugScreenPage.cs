/*
 * Abstract base for debug screen pages; every concrete page must supply pageName.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Object = UnityEngine.Object;

public abstract class AbsDebugScreenPage : BaseScript
{
	public abstract string pageName{ get; }
}
