/*
 * Stores an int array in PlayerPrefs with one key per element, named by appending the index to
 * mName; for example, "Score" gives "Score0", "Score1". Init must be called first: it allocates
 * the array, fills it with the initial value, then loads any saved elements.
 */
using UnityEngine;

public class SavedIntArray
{
    public int[] mValue;
    public string mName;

    public void Init( string n, int initValue, int len )
    {
        mName = n;
        mValue = new int[len];
        for( int i = 0 ; i < mValue.Length ; i++ )
        {
            mValue[i] = initValue;
        }
        ReadSaved();
    }

    public void ReadSaved()
    {
        string s;
        for( int i = 0 ; i < mValue.Length ; i++ )
        {
            s = mName + i.ToString();
            if( PlayerPrefs.HasKey( s ) )
            {
                mValue[i] = PlayerPrefs.GetInt( s );
            }
            else
            {
                PlayerPrefs.SetInt( s, mValue[i] );
            }
        }
    }

    public void Save()
    {
        string s;
        for( int i = 0 ; i < mValue.Length ; i++ )
        {
            s = mName + i.ToString();
            PlayerPrefs.SetInt( s, mValue[i] );
        }
    }

    /// <summary>
    /// Out-of-range positions are ignored with no error. A valid write saves every element, not
    /// just the changed one.
    /// </summary>
    public void SetValue( int pos, int v )
    {
        if( pos >= 0 && pos < mValue.Length )
        {
            mValue[pos] = v;
            Save();
        }
    }
}
