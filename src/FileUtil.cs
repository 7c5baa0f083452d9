using UnityEngine;
using System.IO;

/// <summary>
/// FileUtil는 PlayerPrefs 사용이 난해한 경우에, 파일 저장을 사용하기 위해 위한 클래스이다. 
/// </summary>
public class FileUtil
{
    /// <summary>
    /// The path is read once, when the class is first used, and reused for every call.
    /// </summary>
    private static string _persistentDataPath = Application.persistentDataPath;

    private static string persistentDataPath
    {
        get
        {
            return _persistentDataPath;
        }
    }

    /// <summary>
    /// Persistent 데이터 패스의 파일에 문자열 쓰기
    /// </summary>
    public static void Write(string filename, string text)
    {
        // 파일에 저장하는 부분 패스 + 파일 이름
        string filePath = persistentDataPath + "/" + filename;
        // 파일에 쓰는 부분, 파일 인포를 이용해서 스트림 라이터를 만든다.
        FileInfo fileInfo = new FileInfo(filePath);
        // CreateText creates the file or truncates an existing one, so the previous content is
        // replaced.
        StreamWriter writer = fileInfo.CreateText();
        try
        {
            // 파일을 쓴다.
            writer.Write(text);
        }
        finally
        {
            // 쓰기 종료
            writer.Close();
        }
    }

    /// <summary>
    /// Persistent 데이터 패스의 파일에서 문자열 읽기
    /// 못 읽을 경우 기본값 리턴
    /// </summary>
    public static string Read(string filename, string defaultText)
    {
        // 디폴트로 기본 값을 넣어준다.
        string result = defaultText;
        // 파일에 저장하는 부분 패스 + 파일 이름
        string filePath = persistentDataPath + "/" + filename;
        // 파일 인포를 만든다.
        FileInfo fileInfo = new FileInfo(filePath);
        // 파일 텍스트를 체크한다.
        if (fileInfo.Exists)
        {
            // 파일에서 텍스트를 읽어 올 수 있으면 읽어온다.
            StreamReader reader = fileInfo.OpenText();
            try
            {
                // Only a missing file falls back to the default. Read errors on an existing file
                // throw from here, after the reader is closed.
                result = reader.ReadToEnd();
            }
            finally
            {
                reader.Close();
            }
        }

        return result;
    }

    /// <summary>
    /// Persistent 데이터 패스의 파일에 숫자 쓰기
    /// </summary>
    public static void WriteInt(string filename, int value)
    {
        Write(filename, value.ToString());
    }

    /// <summary>
    /// Persistent 데이터 패스의 파일에서 숫자 읽기
    /// 못 읽을 경우 기본값 리턴
    /// </summary>
    public static int ReadInt(string filename, int defaultValue)
    {
        int result = defaultValue;
        try
        {
            // A missing file yields the default's text, which parses back to the default. An empty
            // or non-numeric file fails with FormatException, and "3000000000" overflows Int32.
            // Both are caught, as are read errors, and the default is returned.
            result = System.Convert.ToInt32(Read(filename, defaultValue.ToString()));
        }
        catch
        {
        }
        return result;
    }

    /// <summary>
    /// Persistent 데이터 패스의 파일에 숫자 쓰기
    /// </summary>
    public static void WriteLong(string filename, long value)
    {
        Write(filename, value.ToString());
    }

    /// <summary>
    /// Persistent 데이터 패스의 파일에서 숫자 읽기
    /// 못 읽을 경우 기본값 리턴
    /// </summary>
    public static long ReadLong(string filename, long defaultValue)
    {
        long result = defaultValue;
        try
        {
            // Same fallback as ReadInt, but the range is Int64, so "3000000000" parses here.
            result = System.Convert.ToInt64(Read(filename, defaultValue.ToString()));
        }
        catch
        {
        }
        return result;
    }
}
