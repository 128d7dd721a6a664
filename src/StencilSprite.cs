/*
 * On wake, sets stencil values on this Image's material. It then draws only where the stencil
 * buffer differs from stencilLayer, and leaves the buffer unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class StencilSprite : MonoBehaviour
{
    public int stencilLayer;

    void Awake()
    {
        Material tempMat = GetComponent<Image>().material;
        tempMat.SetFloat("_Stencil",stencilLayer);
        tempMat.SetFloat("_StencilOp", (float)UnityEngine.Rendering.StencilOp.Keep);
        tempMat.SetFloat("_StencilComp", (float)UnityEngine.Rendering.CompareFunction.NotEqual);
    }
}
