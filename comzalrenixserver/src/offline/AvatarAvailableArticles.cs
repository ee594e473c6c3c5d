/*
 * Builds fixed avatar article catalogs as JSON arrays, chosen by gender and article type, and
 * looks up an article's price from its id alone. getAvatarAvaialableArticles picks a branch and
 * fills the array through getData, which turns each argument into a string field. getPrice is a
 * separate switch over the same ids, so a price changed in a catalog entry must also be changed
 * there.
 */
using System;
using com.zalrenix.server.simplejson;

namespace com.zalrenix.server.offline
{
	public class AvatarAvailableArticles
	{
		/// <summary>
		/// An unknown combination gives an empty array, never null. Female (gender 1) has types 1
		/// to 4, male (gender 0) has types 1, 2, 5 and 6, so, for example, male type 3 or gender 2
		/// returns an empty array.
		/// </summary>
		public static JSONArray getAvatarAvaialableArticles (int type, int gender)
		{
			JSONArray array = new JSONArray ();

			// Female articles use ids 1 to 25, and male articles use ids 26 to 54, so ids stay
			// unique across both genders.
			if (gender == 1) { // female
				if (type == 1) { // lips
					array.Add (getData (1, "white", 1, 0, 0, 0));
					array.Add (getData (2, "dark", 1, 0, 1, 0));
					array.Add (getData (3, "red", 1, 0, 2, 0));
				} else if (type == 2) { // eye
					array.Add (getData (4, "blue", 1, 1, 3, 125000));
					array.Add (getData (5, "yellow", 1, 1, 2, 45000));
					array.Add (getData (6, "turquoise", 1, 1, 1, 75000));
					array.Add (getData (7, "pink", 1, 1, 0, 95000));
					array.Add (getData (8, "brown", 1, 0, 0, 55000));
					array.Add (getData (9, "purple", 1, 0, 1, 0));
					array.Add (getData (10, "black", 1, 0, 3, 85000));
					array.Add (getData (11, "dark green", 1, 0, 2, 25000));
					array.Add (getData (12, "peach", 1, 2, 2, 105000));
					array.Add (getData (13, "red", 1, 2, 3, 115000));
					array.Add (getData (14, "sky blue", 1, 2, 0, 65000));
					array.Add (getData (15, "orange", 1, 2, 1, 35000));
				} else if (type == 3) { // short hair
					array.Add (getData (16, "low ponytail brown", 1, 0, 1, 0));
					array.Add (getData (17, "low ponytail light brown", 1, 0, 2, 7000));
					array.Add (getData (18, "low ponytail yellow", 1, 0, 3, 5000));
					array.Add (getData (19, "low ponytail dark brown", 1, 0, 0, 9000));
					array.Add (getData (20, "mideum length brown", 1, 1, 2, 8000));
					array.Add (getData (21, "medium lenght magenta", 1, 1, 0, 6000));
					array.Add (getData (22, "mideum length dark brown", 1, 1, 1, 10000));
					array.Add (getData (23, "medium length black", 1, 1, 3, 12000));
				} else if (type == 4) { // long hair
					array.Add (getData (24, "long brown", 1, 0, 0, 11000));
					array.Add (getData (25, "long black", 1, 0, 1, 15000));
				}
			} else if (gender == 0) { // male
				// Male type 1 uses ids 51 to 54, above the other male types. All four entries are
				// free.
				if (type == 1) {
					array.Add (getData (51, "yellow tint", 1, 0, 0, 0));
					array.Add (getData (52, "red tint", 1, 0, 1, 0));
					array.Add (getData (53, "french beard", 1, 0, 2, 0));
					array.Add (getData (54, "black tint", 1, 0, 3, 0));
				} else if (type == 2) { // shirt
					array.Add (getData (26, "bage with tie", 1, 0, 1, 25000));
					array.Add (getData (27, "bage", 1, 0, 0, 0));
					array.Add (getData (28, "denim blue with tie", 1, 0, 7, 85000));
					array.Add (getData (29, "dark green", 1, 0, 8, 35000));
					array.Add (getData (30, "blue", 1, 0, 4, 55000));
					array.Add (getData (31, "purple", 1, 0, 10, 45000));
					array.Add (getData (32, "red", 1, 0, 11, 95000));
					array.Add (getData (33, "dark grey", 1, 0, 6, 105000));
					array.Add (getData (34, "black", 1, 0, 2, 115000));
					array.Add (getData (35, "black with tie", 1, 0, 3, 125000));
					array.Add (getData (36, "brown", 1, 0, 5, 65000));
					array.Add (getData (37, "grey", 1, 0, 9, 75000));
				} else if (type == 5) {
					array.Add (getData (38, "black", 1, 0, 6, 10000));
					array.Add (getData (39, "red", 1, 0, 0, 8000));
					array.Add (getData (40, "purple", 1, 0, 1, 5000));
					array.Add (getData (41, "grey", 1, 0, 2, 6000));
					array.Add (getData (42, "dark grey", 1, 0, 3, 9000));
					array.Add (getData (43, "blue", 1, 0, 5, 7000));
					array.Add (getData (44, "bage", 1, 0, 4, 4000));
				} else if (type == 6) {
					array.Add (getData (45, "orange", 1, 0, 5, 5000));
					array.Add (getData (46, "pink", 1, 0, 2, 6000));
					array.Add (getData (47, "blue", 1, 0, 4, 7000));
					array.Add (getData (48, "red", 1, 0, 3, 8000));
					array.Add (getData (49, "white", 1, 0, 0, 9000));
					array.Add (getData (50, "black", 1, 0, 1, 10000));
				}
			}

			return array;
		}

		/// <summary>
		/// Every value is stored as a string by concatenating it with "", so readers of the JSON
		/// get text such as "125000" rather than numbers. For example, getData(4, "blue", 1, 1, 3,
		/// 125000) yields article_id "4", desc "blue", element "1", render "1", material "3" and
		/// price "125000". Every call in this file passes element 1.
		/// </summary>
		private static JSONClass getData (int articleId, string desc, int element, int render, int material, int price)
		{
			JSONClass classData = new JSONClass ();
			try {
			classData.Add ("article_id", "" + articleId);
			classData.Add ("desc", desc);
			classData.Add ("element", "" + element);
			classData.Add ("render", "" + render);
			classData.Add ("material", "" + material);
			classData.Add ("price", "" + price);
			} catch (System.Exception ex) {
				// On failure only the stack trace is logged, and the object is returned with
				// whatever fields were added before the exception.
				Util.logError (ex.StackTrace);
			}

			return classData;
		}

		/// <summary>
		/// The price depends on the id only, with no gender or type, because ids are unique across
		/// catalogs.
		/// </summary>
		public static int getPrice (int i)
		{
			switch (i) {
				// free articles
			case 1:
			case 2:
			case 3:
			case 9:
			case 16:
			case 27:
			case 51:
			case 52:
			case 53:
			case 54:
				return 0;
			// Paired cases group a female eye id with a male shirt id that has the same price. For
			// example, 4 (blue eye) and 35 (black shirt with tie) both cost 125000.
			case 4:
			case 35:
				return 125000;
			case 5:
			case 31:
				return 45000;
			case 6:
			case 37:
				return 75000;
			case 7:
			case 32:
				return 95000;
			case 8:
			case 30:
				return 55000;
			case 10:
			case 28:
				return 85000;
			case 11:
			case 26:
				return 25000;
			case 12:
			case 33:
				return 105000;
			case 13:
			case 34:
				return 115000;
			case 14:
			case 36:
				return 65000;
			case 15:
			case 29:
				return 35000;
				// For short hair female
			case 23:
				return 12000;
				// For long hair female
			case 24:
				return 11000;
				// For long hair female
			case 25:
				return 15000;
				// For short hair female
			case 18:
				return 5000;
				// For short hair female
			case 19:
				return 9000;
				// For short hair female
			case 20:
				return 8000;
			// Hair and accessory ids are grouped by price one by one rather than in pairs, so ids
			// 20, 39 and 48 all return 8000.
			case 39:
				return 8000;
			case 48:
				return 8000;
				// For short hair female
			case 21:
				return 6000;
			case 44:
				return 4000;
			case 40:
				return 5000;
			case 45:
				return 5000;
			case 41:
				return 6000;
			case 46:
				return 6000;
				// For short hair female
			case 17:
				return 7000;
			case 43:
				return 7000;
			case 47:
				return 7000;
			case 42:
				return 9000;
			case 49:
				return 9000;
				// For short hair female
			case 22:
				return 10000;
			case 38:
				return 10000;
			case 50:
				return 10000;
			}
			// Any id not listed, including ids outside 1 to 54, falls through to 0. Callers
			// therefore cannot tell an unknown id from a free article.
			return 0;
		}
	}
}
