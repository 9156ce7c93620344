/*
 * Achievement view for SessionM that shows the achievement's points and opens the SessionM portal
 * on click.
 */
using UnityEngine;

public class MPointsAchivViewBehaviour: BaseUIBehaviour 
{
    [SerializeField]
    private tk2dTextMesh _labelPoints;
    
    public void Init(BaseAchievement info)
    {
        _labelPoints.text = info.Points.ToString();
    }

    private void OnClick()
    {
        SessionM.GetInstance().ShowPortal();
    }
}
