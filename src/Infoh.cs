/*
 * Carries one info ID that Guide reads in Awake and SetInfoh to choose its text.
 */
using UnityEngine;

//単発機能つけ
public class Infoh : MonoBehaviour
{
    [SerializeField]
    public GlobalParam.IFH_VAL m_id;
};
