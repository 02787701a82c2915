/*
 * Makes a fixed set of objects see-through on demand. ChangeShader gives each of the sixteen cube
 * fields and four chair fields a random color with alpha at most 0.5. It then switches that
 * object's material to the Transparent blend setup. SetMaterialRenderingMode sets blend factors,
 * depth writes, shader keywords and render queue for four modes, using Standard-shader property
 * names.
 */
using UnityEngine;

public class ModelTransparent : MonoBehaviour
{

    public GameObject CubeGameObject;
    public GameObject CubeGameObject1;
    public GameObject CubeGameObject2;
    public GameObject CubeGameObject3;
    public GameObject CubeGameObject4;
    public GameObject CubeGameObject5;
    public GameObject CubeGameObject6;
    public GameObject CubeGameObject7;
    public GameObject CubeGameObject8;
    public GameObject CubeGameObject9;
    public GameObject CubeGameObject10;
    public GameObject CubeGameObject11;
    public GameObject CubeGameObject12;
    public GameObject CubeGameObject13;
    public GameObject CubeGameObject14;
    public GameObject CubeGameObject15;
    public GameObject chair;
    public GameObject chair1;
    public GameObject chair2;
    public GameObject chair3;
    public GameObject floor;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void ChangeShader()
    {
        // Reading MeshRenderer.material gives this renderer its own material instance, so the
        // change affects only this object and not others sharing the asset.
        CubeGameObject.GetComponent<MeshRenderer>().material.color = RandomColor();
        // The random alpha only becomes visible once this call turns blending on and depth writes
        // off.
        SetMaterialRenderingMode(CubeGameObject.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject1.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject1.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject2.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject2.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject3.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject3.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject4.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject4.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject5.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject5.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject6.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject6.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject7.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject7.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject8.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject8.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject9.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject9.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject10.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject10.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject11.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject11.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject12.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject12.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject13.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject13.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject14.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject14.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        CubeGameObject15.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(CubeGameObject15.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        chair.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(chair.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        chair1.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(chair1.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        chair2.GetComponent<MeshRenderer>().material.color = RandomColor();
        SetMaterialRenderingMode(chair2.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

        chair3.GetComponent<MeshRenderer>().material.color = RandomColor();        
        SetMaterialRenderingMode(chair3.GetComponent<MeshRenderer>().material, RenderingMode.Transparent);

    }

    //生成随机颜色
    Color RandomColor()
    {
        // Random.Range with float bounds includes both ends, so each color channel lies between 0
        // and 1.
        float R = Random.Range(0f, 1f);
        float G = Random.Range(0f, 1f);
        float B = Random.Range(0f, 1f);
        // Capping alpha at 0.5 leaves every recolored object at least half see-through.
        float A = Random.Range(0f, 0.5f);
        Color color = new Color(R, G, B, A);
        return color;
    }

    /// <summary>
    /// Mirrors the Standard shader's four rendering modes; each value has its own case below.
    /// </summary>
    public enum RenderingMode
    {
        Opaque,
        Cutout,
        Fade,
        Transparent,
    }

    //物体从不透明模式改为透明模式
    public void SetMaterialRenderingMode(Material material, RenderingMode renderingMode)
    {
        // Every case sets the same six things so that switching between any two modes leaves
        // nothing stale: source and destination blend, depth writes, the three alpha keywords, and
        // the render queue.
        switch (renderingMode)
        {
            case RenderingMode.Opaque:
                material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                material.SetInt("_ZWrite", 1);
                material.DisableKeyword("_ALPHATEST_ON");
                material.DisableKeyword("_ALPHABLEND_ON");
                material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                // -1 makes the material use its shader's own queue instead of a fixed one.
                material.renderQueue = -1;
                break;
            case RenderingMode.Cutout:
                material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
                material.SetInt("_ZWrite", 1);
                material.EnableKeyword("_ALPHATEST_ON");
                material.DisableKeyword("_ALPHABLEND_ON");
                material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                // 2450 is the alpha-test queue, drawn after opaque geometry at 2000 and before
                // transparent geometry at 3000.
                material.renderQueue = 2450;
                break;
            case RenderingMode.Fade:
                // Plain alpha blending: with alpha 0.25, color c over background b gives 0.25c +
                // 0.75b, so the whole surface fades.
                material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                // Depth writes are off so a transparent surface does not hide objects drawn behind
                // it later.
                material.SetInt("_ZWrite", 0);
                material.DisableKeyword("_ALPHATEST_ON");
                material.EnableKeyword("_ALPHABLEND_ON");
                material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                // Queue 3000 draws these after opaque objects, so there is already a background to
                // blend with.
                material.renderQueue = 3000;
                break;
            case RenderingMode.Transparent:
                // With _ALPHAPREMULTIPLY_ON the shader has already scaled its color by alpha, so
                // source factor One adds it unscaled. At alpha 0.25 the background still
                // contributes 0.75b.
                material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
                material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                material.SetInt("_ZWrite", 0);
                material.DisableKeyword("_ALPHATEST_ON");
                material.DisableKeyword("_ALPHABLEND_ON");
                material.EnableKeyword("_ALPHAPREMULTIPLY_ON");
                material.renderQueue = 3000;
                break;
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}
