using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A UIElement to display the current item the factory is producing at this current moment
/// The element is designed to display an icon only for each output item, as it may be shared between multiple recipes
/// </summary>
public class UICurrentItem : MonoBehaviour
{
    public Image m_Image;
    public Sprite m_EmptySprite;

    private RecipeTable.Recipe mRecipe;

    /// <summary>
    /// Only the output sprite is shown, so recipes sharing an output look the same; the recipe must
    /// not be null.
    /// </summary>
    public void Show(RecipeTable.Recipe recipe)
    {
        mRecipe = recipe;

        m_Image.sprite = Singleton.Manager<ManUI>.inst.GetSprite(mRecipe.m_Output);

        
    }

    public void Hide()
    {
        m_Image.sprite = m_EmptySprite;
    }

	
}
