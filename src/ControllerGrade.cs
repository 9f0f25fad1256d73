/*
 * Pops the first gradeNum stars from a tenth of their size to full size in 0.2 seconds and hides
 * the others, so any gradeNum of 3 or more shows all three and 0 or less shows none.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 评分界面。PlayStarAnim shows Ui004 with gradeNum of its stars Star1 … Star3.
/// </summary>
public class ControllerGrade : MonoBehaviour {

    public void PlayStarAnim(int gradeNum)
    {
        gameObject.SetActive(true);
        for (int i = 1; i <= 3; i++)
        {
            Transform star = transform.FindChild("Star" + i);
            star.gameObject.SetActive(i <= gradeNum);
            if (i <= gradeNum)
            {
                //星星弹出
                star.localScale = new Vector3(0.1f, 0.1f, 1f);
                Tweener tweener = star.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
                tweener.SetEase(Ease.OutBack);
            }
        }
    }
}
