/*
 * Reads MyTest.txt from the streaming assets folder, splits it on commas and maps known phrases to
 * a code in pl. Start reads the file before calling GetMforturn, which fills temstr and p, and
 * only then Resolve, which scans temstr.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class Txtread : MonoBehaviour
{
    public Text te;

    public string st;
    public string anum;
    public string[] temstr;
    public int pl;

    public List<string> p = new List<string>();

    public List<int> pi = new List<int>();
    // Use this for initialization
    void Start()
    {
        string filePath = Path.Combine(Application.streamingAssetsPath, "MyTest.txt");

        FileInfo fil = new FileInfo(filePath);

        string t = string.Empty;
        // If the file is absent, st keeps its current value, and GetMforturn splits that value
        // instead.
        if (fil.Exists == true)
        {
            StreamReader sr = new StreamReader(filePath);
            t = sr.ReadToEnd();
            sr.Close();
            st = t;

        }
        GetMforturn();
        Resolve();
    }

    public void GetMforturn()
    {
        int num = 0;
        temstr = st.Split(new char[] { ',' });

        foreach (var v in temstr)
        {
            anum = temstr[num];
            p.Add(anum);
            num++;
        }
    }

    protected int Resolve()
    {
        // A later token overwrites any earlier match, and a 你好 token passes four checks and ends
        // at 5, so "你找谁,你好" gives 2 and then 5. If no token matches, pl keeps its previous value.
        foreach (string temstr1 in temstr)
        {
            if (temstr1 == "你好")
            {
                pl = 0;

            }
            if (temstr1 == "你找的人出去了")
            {
                pl = 1;

            }
            if (temstr1 == "你找谁")
            {
                pl = 2;
            }
            if (temstr1 == "你好")
            {
                pl = 3;
            }
            if (temstr1 == "你好")
            {
                pl = 4;
            }
            if (temstr1 == "你好")
            {
                pl = 5;
            }
        }

        return pl;
    }
}
