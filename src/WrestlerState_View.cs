/*
 * Shows status labels for one wrestler. Set_WrestlerState hides all four labels, then turns on the
 * entry label and at most one state label from the wrestler's progress data; for an invalid ID it
 * destroys the view instead.
 */
using UnityEngine;

public class WrestlerState_View : MonoBehaviour 
{
    public GameObject obj_TrainingLabel;
    public GameObject obj_HospitalLabel;
    public GameObject obj_ParticipationLabel;
    public GameObject obj_PerformanceLabel;
    
	public void Set_WrestlerState(WrestlerID wid, bool entried = false)
    {
        FP_ProgressData data = FP_ProgressData.GetCurrent();

        obj_TrainingLabel.SetActive(false);
        obj_HospitalLabel.SetActive(false);
        obj_ParticipationLabel.SetActive(false);
        obj_PerformanceLabel.SetActive(false);

        // An invalid ID destroys the view instead of leaving it blank.
        if(wid == WrestlerID.Invalid)
        {
            Destroy(this.gameObject);
            return;
        }

        FP_WrestlerData wData = data.GetFPWrestlerData(wid);

        // The entry label shows when the wrestler is entered in a match or when the caller passes
        // entried.
        if(wData.isMatchEntry || entried)
        {
            
            Ngui_Lib.setText(obj_PerformanceLabel.transform.Find("label").gameObject,FP_ProgressData.Get_EntryLabel());
            obj_PerformanceLabel.SetActive(true);
        }
        switch(wData.state)
        {
            case FP_WrestlerState.Training:
                Ngui_Lib.setText(obj_TrainingLabel.transform.Find("label").gameObject,FP_ProgressData.Get_StateName(wData));
                obj_TrainingLabel.SetActive(true);
                break;
            case FP_WrestlerState.InHospital:
                Ngui_Lib.setText(obj_HospitalLabel.transform.Find("label").gameObject,FP_ProgressData.Get_StateName(wData));
                obj_HospitalLabel.SetActive(true);
                break;
            case FP_WrestlerState.Renting:
                Ngui_Lib.setText(obj_ParticipationLabel.transform.Find("label").gameObject,FP_ProgressData.Get_StateName(wData));
                obj_ParticipationLabel.SetActive(true);
                // When the wrestler is not match-entered, the renting label takes the entry
                // label's position and so fills that slot.
                if(!wData.isMatchEntry)
                {
                    obj_ParticipationLabel.transform.localPosition = obj_PerformanceLabel.transform.localPosition;
                }
                
                break;
        }
    }

    public void Delete_StateView()
    {
        Destroy(this.gameObject);
    }


	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
