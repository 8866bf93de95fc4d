using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// All recipes: &lt;recipe_templates&gt;&lt;recipe_template ...&gt;&lt;ingredient .../&gt;...
/// </summary>
[XmlType("recipe_templates")]
public class RecipeCollection
{
	/// <summary>
	/// The craft tabs, in toggle order; recipes of other types are only reached through a station
	/// or an ingredient link.
	/// </summary>
	public static readonly string[] types = { "Resources", "Weapons", "Instruments", "Clothes", "Buildings" };

	[XmlElement("recipe_template")]
	public RecipeTemplate[] Recipes = new RecipeTemplate[0];

	public static RecipeCollection LoadFromTextAsset(string path)
	{
		TextAsset ta = Resources.Load<TextAsset>(path);
		XmlSerializer deserializer = new XmlSerializer(typeof(RecipeCollection), new XmlRootAttribute("recipe_templates"));
		return deserializer.Deserialize(new StringReader(ta.text)) as RecipeCollection;
	}

	public static bool IsStaticTypes(string type)
	{
		return Array.IndexOf(types, type) >= 0;
	}

	/// <summary>Null when no recipe makes that item.</summary>
	public RecipeTemplate GetRecipe(string name)
	{
		return Array.Find(Recipes, r => r.recipe_name == name);
	}

	/// <summary>
	/// The recipes of one type, those for craft_place first, then the others in file order.
	/// </summary>
	public List<RecipeTemplate> GetRecipeTemplate(string craft_place, string type)
	{
		List<RecipeTemplate> here = new List<RecipeTemplate>();
		List<RecipeTemplate> other = new List<RecipeTemplate>();
		foreach (RecipeTemplate r in Recipes)
		{
			if (r.type != type)
			{
				continue;
			}
			if (r.craft_place == craft_place)
			{
				here.Add(r);
			}
			else
			{
				other.Add(r);
			}
		}
		here.AddRange(other);
		return here;
	}
}
