using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    public Slider slider;
    public Gradient gradient;
    public Image fill;
    // Start is called before the first frame update
    void Awake()
    {
        slider = gameObject.GetComponent<Slider>();
        fill = this.GetChildComponentByName<Image>("Fill");
        // Max is set first because Slider clamps value to maxValue, so setting 100 first would be
        // clamped to the previous max.
        SetMaxHealth(100f);
        SetHealth(100f);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetHealth(float health)
    {
        if (health > 0)
        {
            slider.value = health;
        }
        else
        {
            //Poner un supuesto if y else por si la vida cae por debajo de 0 no se quede ahí
            slider.value = 0;
        }
        // The colour follows the fraction of max, so 25 of 100 evaluates the gradient at 0.25.
        fill.color = gradient.Evaluate(slider.value / slider.maxValue);
    }

    public void SetMaxHealth(float max_value)
    {
        slider.maxValue = max_value;
    }


    /// <summary>
    /// This also searches inactive children and returns the first one with that name, or null.
    /// </summary>
    T GetChildComponentByName<T>(string name) where T : Component
    {
        //La variable genérica T da espacio a mi imaginación de poder buscar cualquier componente de un objeto en su jerarquía
        foreach (T child in GetComponentsInChildren<T>(true))
        {
            if (child.gameObject.name == name)
            {
                return child;
            }
        }
        return null;
    }
}
