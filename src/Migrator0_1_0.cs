/*
 * Migration step for version 0.1.0 whose Execute does nothing.
 */
using UnityEngine;

public class Migrator0_1_0:IMigrator{
	public int versionCode
	{
		get
		{
			return "0.1.0".ToVersionCode ();
		}
	}
	
	//migrationの処理
	public void Execute ()	{
	}
	
}
