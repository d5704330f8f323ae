/*
 * Wraps one int stored in PlayerPrefs under a fixed key and keeps a copy in mValue. Reads pull the
 * stored value into that copy, and every setter writes the copy straight back.
 */
using UnityEngine;

public class SavedInt
{
    public int mValue;
    public string mName;

    public SavedInt(string n, int v)
    {
        mName = n;
        mValue = v;
        ReadSaved();
    }

    /// <summary>
    /// When the key is missing, the current mValue is written as the stored default.
    /// </summary>
    public void ReadSaved()
    {
        if (PlayerPrefs.HasKey(mName))
        {
            mValue = PlayerPrefs.GetInt(mName);
        }
        else
        {
            PlayerPrefs.SetInt(mName, mValue);
        }
    }

    public void Save()
    {
        PlayerPrefs.SetInt(mName, mValue);
    }

    /// <summary>
    /// Rereads PlayerPrefs on each call, so a write to the same key from elsewhere shows up here.
    /// </summary>
    public int GetValue()
    {
        ReadSaved();
        return mValue;
    }

    public void SetValue(int v)
    {
        mValue = v;
        Save();
    }

    public void AddToValue(int v)
    {
        mValue += v;
        Save();
    }

    public void SubstractFromValue(int v)
    {
        mValue -= v;
        Save();
    }
}
