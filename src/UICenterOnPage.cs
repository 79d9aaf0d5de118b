using UnityEngine;

/// <summary>
/// Sits on a horizontal scroll list whose children are grouped in pages; tells its owner when the list has been
/// scrolled to another page.
/// </summary>
public class UICenterOnPage : MonoBehaviour
{
    public delegate void OnPageSwitch(int pageTo);

    public OnPageSwitch onPageSwitch;
    public int childCountPerPage = 4;
    public int currentPage;

    private NewUIItemConverterEntry[] childList;
    private float startX;

    public void SetChildList(NewUIItemConverterEntry[] childList)
    {
        this.childList = childList;
        startX = transform.localPosition.x;
        currentPage = 0;
    }

    private void Update()
    {
        if (childList == null || childList.Length <= childCountPerPage)
        {
            return;
        }
        float pageWidth = childList[childCountPerPage].transform.localPosition.x - childList[0].transform.localPosition.x;
        int pageCount = (childList.Length + childCountPerPage - 1) / childCountPerPage;
        int page = Mathf.Clamp(Mathf.RoundToInt((startX - transform.localPosition.x) / pageWidth), 0, pageCount - 1);
        if (page != currentPage)
        {
            currentPage = page;
            if (onPageSwitch != null)
            {
                onPageSwitch(page);
            }
        }
    }
}
