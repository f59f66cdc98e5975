/*
 * Displays one item's sprite in a slot: SetId fetches the item from ItemManager and applies its
 * sprite; the outline is shown as a dark grey tint and hidden by restoring white.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemUI : MonoBehaviour
{
    private Image image;
    //image组件
    private Image ItemImage
    {
        get 
        {
            // Fetches the Image once, on first use, and reuses it after that.
            if(image == null)
            {
                image = GetComponent<Image>();
            }
            return image;
        }    
    }

    public Item item;
    public int id;

    public void SetId(int id)
    {
        item = ItemManager._instance.GetItem(id);
        this.id = id;
        ItemImage.sprite = item.sprite;
    }

    //显示轮廓
    public void ShowOutLine()
    {
        //轮廓颜色
        image.color = new Color(0.2f,0.2f,0.2f,1);
    }

    //隐藏轮廓
    public void HideOutLine()
    {
        image.color = Color.white;
    }
}
