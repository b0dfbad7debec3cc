/*
 * Looks up recipes in recipeTable by their output item and enumerates them, either across all
 * recipe lists or only across lists with given names. Lookups scan every list on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class RecipeManager : Singleton.Manager<RecipeManager>
{
    public RecipeTable recipeTable;

    /// <summary>
    /// Returns null for a null item or a Null object type, whereas the other overload returns a
    /// possibly empty list, so callers must handle both.
    /// </summary>
    public List<RecipeTable.Recipe> GetRecipe(ItemTypeInfo item)
    {
        if (item == null || item.ObjectType == ObjectTypes.Null)
            return null;

        return GetRecipe(item.ObjectType, item.ItemType);
    }

    /// <summary>
    /// Collects every recipe with a matching output from all lists, so an output found in several
    /// lists yields several entries; logs an error when nothing matches.
    /// </summary>
    public List<RecipeTable.Recipe> GetRecipe(ObjectTypes objectType, int itemType)
    {
        List<RecipeTable.Recipe> recipes = new List<RecipeTable.Recipe>();

        foreach (RecipeTable.RecipeList list in recipeTable.m_RecipeLists)
        {
            foreach (RecipeTable.Recipe recipe in list.m_Recipes)
            {
                if (recipe.m_Output.ObjectType == objectType && recipe.m_Output.ItemType == itemType)
                {
                    recipes.Add(recipe);
                }
            }
        }

        if (recipes.Count == 0)
            d.LogError("RecipeManager.GetRecipe - item " + objectType.ToString() + " " + itemType + " has no recipe");

        return recipes;
    }

    public IEnumerable<RecipeTable.Recipe> EnumerateAllRecipes()
    {
        foreach (RecipeTable.RecipeList list in recipeTable.m_RecipeLists)
        {
            foreach (RecipeTable.Recipe recipe in list.m_Recipes)
            {
                yield return recipe;
            }
        }
    }

    /// <summary>
    /// Lazy, so nothing is read until enumeration; names is searched with Contains once per list.
    /// </summary>
    public IEnumerable<RecipeTable.Recipe> EnumerateNamedRecipeLists(IEnumerable<string> names)
    {
        foreach (RecipeTable.RecipeList list in recipeTable.m_RecipeLists)
        {
            if (names.Contains(list.m_Name))
            {
                foreach (RecipeTable.Recipe recipe in list.m_Recipes)
                {
                    yield return recipe;
                }
            }
        }
    }

}
