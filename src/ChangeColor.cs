/*
 * Recolors this object's Image with TeclaColor[IdColor]; the array holds two inspector-set colors
 * by default, so IdColor is normally 0 or 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeColor : MonoBehaviour
{
    [SerializeField] private Color[] TeclaColor = new Color[2];
    private void Start(){
        
    }
    private void Update()
    {
        
    }
    public void ChangetheColor(int IdColor)
    {
        gameObject.GetComponent<Image>().color = TeclaColor[IdColor];
        
    }
}
