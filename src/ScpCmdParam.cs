/*
 * Holds one command argument as a string, int or float; each constructor sets only the given field
 * and leaves the others empty or zero.
 */
using UnityEngine;

// コマンドのパラメータ
public class ScpCmdParam
{
    public string m_s;
    public int m_i;
    public float m_f;

    public ScpCmdParam()
    {
        m_s = string.Empty;
        m_i = 0;
        m_f = 0;
    }
    
    public ScpCmdParam(string s)
    {
        m_s = s;
        m_i = 0;
        m_f = 0;
    }
    
    public ScpCmdParam(int i)
    {
        m_s = string.Empty;
        m_i = i;
        m_f = 0;
    }
    
    public ScpCmdParam(float f)
    {
        m_s = string.Empty;
        m_i = 0;
        m_f = f;
    }
}
