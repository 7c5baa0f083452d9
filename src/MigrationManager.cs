/*
 * Runs one-time PlayerPrefs migrations when the build's version code is higher than the version
 * last migrated. MigrateIfNeeded compares the stored version with Config.BundleVersionCode. It
 * then creates an instance of every concrete IMigrator through reflection and sorts them by
 * versionCode. Those in the range (last, current] are executed in ascending order, and the current
 * version is stored so they do not run again. Clearing the stored value makes the next check read
 * 0 and rerun every migrator up to the current version.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// プレイヤー設定情報(PlayerPrefs)のマイグレーションを管理するクラス
/// </summary>
public class MigrationManager
{
    public static MigrationManager instance
    {
        get
        {
            return SingletonContainer.GetInstance<MigrationManager>();
        }
    }

    /// <summary>
    /// [NORRENIAPlayerPrefsKey.LastMigrationRunVersionCode]
    /// {Int} 最後に実行したマイグレーションのバージョンをプレイヤー設定情報(PlayerPrefs)に保存する。
    /// </summary>
    public int lastMigrationRunVersionCode
    {
        get
        {
            // Reads 0 when nothing is stored, so on a first launch every migrator with a
            // versionCode from 1 up to the build version runs.
            return PlayerPrefsX.GetInt( NORRENIAPlayerPrefsKey.LastMigrationRunVersionCode, 0);
        }
        set
        {
            PlayerPrefsX.SetIntAndSave( NORRENIAPlayerPrefsKey.LastMigrationRunVersionCode, value );
        }
    }


    /// <summary>
    /// 必要であればマイグレーションを実行する
    /// </summary>
    public void MigrateIfNeeded()
    {
        // 実行したマイグレーションのバージョンが、ビルドのバージョンよりも小さければ
        if (lastMigrationRunVersionCode < Config.BundleVersionCode)
        {
            // The version is saved only after every migrator has executed; if one throws, the save
            // is not reached and the whole set runs again next time.
            ExecuteMigration();
            SetLastMigrationRunVersionCode();
        }
    }

    /// <summary>
    /// 最後に実行したマイグレーションのバージョンをプレイヤー設定情報(PlayerPrefs)から削除する
    /// </summary>
    public void ClearLastMigrationRunVersionCode()
    {
        PlayerPrefsX.DeleteKey(NORRENIAPlayerPrefsKey.LastMigrationRunVersionCode);
    }
    
    /// <summary>
    /// 必要なマイグレーションを実行する。
    /// </summary>
    private void ExecuteMigration()
    {
        GetMigratorListToRun().ForEach(aMigrator =>
        {
            aMigrator.Execute();
        });
    }

    /// <summary>
    /// 最後に実行したマイグレーションのバージョンをプレイヤー設定情報(PlayerPrefs)に保存する
    /// </summary>
    private void SetLastMigrationRunVersionCode()
    {
        // Saved immediately through SetIntAndSave.
        lastMigrationRunVersionCode = Config.BundleVersionCode;
    }

    /// <summary>
    /// マイグレーションリストを取得する
    /// IMigratorを実装したクラスのインスタンスをリフレクションで生成してリストで返す。
    /// 各IMigratorはversionCodeでソートされる。
    /// </summary>
    /// <returns></returns>
    private List< IMigrator > GetMigratorList()
    {
        // Creates one instance of every concrete IMigrator class.
        var resultList = ReflectionHelper.GetConcreteClassInstanceList<IMigrator>();
        resultList.Sort( ( objA , objB ) =>
        {
            // Sorts in ascending versionCode order; the order among migrators with equal versions
            // is not defined, because List.Sort is unstable.
            return objA.versionCode - objB.versionCode;
        } );
        return resultList;
    }

    /// <summary>
    /// 実行するマイグレーションのリストを返す
    /// 1.最後に実行したマイグレーションのバージョンよりも大きい
    /// 2.ビルドに埋め込まれているバージョンのマイグレーションまでを返す
    /// </summary>
    /// <returns></returns>
    private List< IMigrator > GetMigratorListToRun()
    {
        // Example: last run 3, build 5, migrators 2, 4, 5 and 6 leave 4 and 5.
        var resultList = GetMigratorList().FindAll( aMigrator =>
        {
            var migratorVersionCode = aMigrator.versionCode;
            // マイグレーション実行済みよりも先のバージョンでなければ無視
            if( lastMigrationRunVersionCode >= migratorVersionCode)
            {
                return false;
            }

            // ビルドのバージョンより先のものは実行しない
            if( migratorVersionCode > Config.BundleVersionCode)
            {
                return false;
            }

            return true;
        } );

        return resultList;
    }
}
