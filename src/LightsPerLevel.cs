/*
 * Holds lighting presets and moves the scene's ambient colors, directional light color and skybox
 * tint toward a chosen preset. changelight does this as a timed fade, while changelightYolo sets
 * the values in one step after a short delay. It also stores a brightness value in PlayerPrefs
 * under "Brightness" and applies it as the directional light's intensity, keeping the settings
 * slider in sync.
 */
using UnityEngine;
using System.Collections;

public class LightsPerLevel : MonoBehaviour {

    public static LightsPerLevel instanceOfLight;

    /// <summary>
    /// One preset. A ColorName of "Night" also switches fog off, and Directional_light_Enabler
    /// decides whether the light object is active.
    /// </summary>
    [System.Serializable]
    public class Colors
    {
        public string ColorName;
        public Color DirectionalLightColor;
        public Color SkyColor;
        public Color AmbiantColor;
        public Color GroundColor;
        public bool Directional_light_Enabler;
        public Color skyboxer;
        public bool UseFog;
        public float FogValue;
    }

    public Light LightInEnv;
    public Material EnvSkyBoxMaterial;
    [Separator("lights of env")]
    public Colors[] _colors;

    public GameObject sliderofbrightness;
    private float brightnessValue = 1f;
    [SerializeField]
    private float executionSpeed = 0.1f;
    [SerializeField]
    private float speed = 0.1f;
    void Awake()
    {
        // Points the static instance at the first LightsPerLevel found, so every caller shares
        // that one.
        instanceOfLight = (LightsPerLevel)FindObjectOfType(typeof(LightsPerLevel));
    }
    void Start()
    {
        // Applies the saved brightness, defaulting to 1 when none is stored, then sets the slider
        // to match.
        updateBrightness();
        sliderofbrightness.GetComponent<UnityEngine.UI.Slider>().value = brightnessValue;
    }

    public void changelight(Colors currentColor)
    {
        if (currentColor.ColorName == "Night")
            RenderSettings.fog = false;

        LightInEnv.gameObject.SetActive(currentColor.Directional_light_Enabler);
        StartCoroutine(ChangeColor(currentColor));
    }
    /// <summary>
    /// Snapshots the current settings as the start point of a blend. If the skybox has neither
    /// _Tint nor _SkyTint, skyboxer keeps its default color.
    /// </summary>
    public Colors SetCurrentColor()
    {
          Colors ls = new Colors();
          ls.DirectionalLightColor = LightInEnv.color;
          ls.GroundColor = RenderSettings.ambientGroundColor;
          ls.SkyColor = RenderSettings.ambientSkyColor;
          ls.AmbiantColor = RenderSettings.ambientEquatorColor;


          if (RenderSettings.skybox.HasProperty("_Tint"))
          {
             ls.skyboxer = RenderSettings.skybox.GetColor("_Tint");

             Debug.Log("1");
          }
          else if (RenderSettings.skybox.HasProperty("_SkyTint"))
          {
             ls.skyboxer = RenderSettings.skybox.GetColor("_SkyTint");

             Debug.Log("2");
          }
     

        return ls;
    }
 
    IEnumerator ChangeColor(Colors tagetColor)
    {
        var currentColor =  SetCurrentColor();
    
        Debug.Log("CoroutineStart");
        // timeCount rises by speed after each wait of executionSpeed. With both at 0.1, the fade
        // takes about ten steps over about one second. Color.Lerp clamps t to 1, so an
        // overshooting last step still lands on the target.
        float timeCount = 0;
       while (timeCount < 1.0f)
        {
          
            yield return new WaitForSeconds(executionSpeed);
            timeCount = timeCount + speed;
            RenderSettings.ambientGroundColor = Color.Lerp(currentColor.GroundColor, tagetColor.GroundColor, timeCount);

            RenderSettings.ambientSkyColor = Color.Lerp(currentColor.SkyColor, tagetColor.SkyColor, timeCount);

            RenderSettings.ambientEquatorColor = Color.Lerp(currentColor.AmbiantColor, tagetColor.AmbiantColor, timeCount);

            LightInEnv.color = Color.Lerp(currentColor.DirectionalLightColor, tagetColor.DirectionalLightColor, timeCount);

            // Writes _SkyTint when the skybox has no _Tint, matching the property read in
            // SetCurrentColor.
            RenderSettings.skybox.SetColor(RenderSettings.skybox.HasProperty("_Tint") ? "_Tint" : "_SkyTint", Color.Lerp(currentColor.skyboxer,tagetColor.skyboxer,timeCount));
      }
        Debug.Log("CoroutineEnd");
    }

         /// <summary>
         /// Waits 0.1 seconds, then writes all target colors at once with no blend.
         /// </summary>
         IEnumerator SetColorDirect(Colors tagetColor)
      {  
        var currentColor =  SetCurrentColor();
    
        yield return new WaitForSeconds(0.1f);
        {          
             SetCurrentColor();

             RenderSettings.ambientGroundColor = tagetColor.GroundColor;

             RenderSettings.ambientSkyColor = tagetColor.SkyColor;

             RenderSettings.ambientEquatorColor = tagetColor.AmbiantColor;

             LightInEnv.color = tagetColor.DirectionalLightColor;

             RenderSettings.skybox.SetColor(RenderSettings.skybox.HasProperty("_Tint") ? "_Tint" : "_SkyTint", tagetColor.skyboxer);
       }
        
    }

     public void changelightYolo(Colors currentColor)
     {
        if (currentColor.ColorName == "Night")
            RenderSettings.fog = false;
        LightInEnv.gameObject.SetActive(currentColor.Directional_light_Enabler);
        StartCoroutine(SetColorDirect(currentColor));
    }

    public void LightSlider(UnityEngine.UI.Slider Brightness)
    {
        // Saves the slider value first so that updateBrightness reads it back and applies it.
        PlayerPrefs.SetFloat("Brightness", Brightness.value);
        updateBrightness();
    }

    /// <summary>
    /// Saves the given value and pushes it to the slider, the light intensity and the cached value.
    /// </summary>
    public void ResetBrightness(float Brightness)
    {
        PlayerPrefs.SetFloat("Brightness", Brightness);
        sliderofbrightness.GetComponent<UnityEngine.UI.Slider>().value = PlayerPrefs.GetFloat("Brightness");
        LightInEnv.intensity = PlayerPrefs.GetFloat("Brightness");
        brightnessValue = PlayerPrefs.GetFloat("Brightness");
    }

    public void updateBrightness()
    {
        LightInEnv.intensity = PlayerPrefs.GetFloat("Brightness", 1f);
        brightnessValue = PlayerPrefs.GetFloat("Brightness", 1f);
    }
}
