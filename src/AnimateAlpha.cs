/*
 * Copies the public alpha, clamped to 0..1, onto the UIWidget on the same object every frame, in
 * edit mode as well as in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AnimateAlpha : MonoBehaviour { 
 
    UIWidget uiWidget;
    public float alpha;
    
    void Awake()
    {
       
    }
    
    void Update()
    {
        alpha = Mathf.Clamp01(alpha);
        
        if(uiWidget == null)
        {
            uiWidget = GetComponent<UIWidget>();
        }
        
        if(uiWidget.alpha != alpha)
        {
            uiWidget.alpha = alpha;
        }
    }
} 
