/*
 * Swaps a set of renderers between paired materials from the keyboard. Key 9 gives every entry in
 * materials its transparent material and key 0 restores its opaque one. MaterialCombo is the
 * serializable pair plus its target renderer, so the entries are filled in the Inspector.
 */
using UnityEngine;
using System;


public class FloorTransparencyController : MonoBehaviour
{
    
    public MaterialCombo[] materials;
    public Color opaqueColor;
    public Color transParentColor;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            FadeMaterials();
        }
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            UnFadeMaterials();
        }
    }

    public void FadeMaterials()
    {

        foreach (MaterialCombo m in materials)
        {
            m.mr.material = m.transparentMaterial;
        }

    }

    public void UnFadeMaterials()
    {

        foreach (MaterialCombo m in materials)
        {
            m.mr.material = m.opaqueMaterial;
        }

    }


}

[Serializable]
public class MaterialCombo
{
    public Material opaqueMaterial;
    public Material transparentMaterial;
    public MeshRenderer mr;
}
