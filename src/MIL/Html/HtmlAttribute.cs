using System.Collections;
using System.ComponentModel;

namespace MIL.Html
{
	
	/// <summary>
	/// Summary description for HtmlAttribute.
	/// </summary>
	public class HtmlAttribute
	{
		///<summary>
		/// тро.
		/// </summary>
		protected string mName;
		///<summary>
		/// вАваЭ.
		/// </summary>
		protected string mValue;
		///<summary>
		/// рЙСЯХжй ЭСЫ.
		/// </summary>
		public HtmlAttribute()
		{
			// The value defaults to an empty string rather than null, so output is Unnamed="" and
			// not a bare name.
			mName = "Unnamed";
			mValue = "";
		}

		///<summary>
		/// рЙСЯХжй ЭСЫ.
		/// </summary>
		public HtmlAttribute(string name, string value)
		{
			mName = name;
			mValue = value;
		}

		///<summary>
		/// рЙлТш тро.
		/// </summary>
		[Description("The name of the attribute"),
		Category("General")]
		public string Name 
		{
			get 
			{
				return mName;
			}
			set 
			{
				mName = value;
			}
		}

		///<summary>
		/// рЙлТш вАваЭ.
		/// </summary>
		[Description("The value of the attribute"),
		Category("General")]
		public string Value 
		{
			get
			{
				return mValue;
			}
			set
			{
				mValue = value;
			}
		}

		///<summary>
		/// тАЮиаЭаШОах ЯТГ.
		/// </summary>
		public override string ToString() 
		{
			// A null value means a bare attribute with no "=" part. An empty value still prints
			// name="".
			if (mValue == null)
				return mName;
			else
				return mName + "=\"" + mValue + "\"";
		}

		///<summary>
		/// рЙвАваЭ HTML.
		/// </summary>
		[Description("The HTML to represent this attribute"),
		Category("Output")]
		public string HTML
		{
			get
			{
				// Unlike ToString, this output encodes the value through HtmlEncoder.
				if (mValue == null)
					return mName;
				else
					return mName + "=\"" + HtmlEncoder.EncodeValue(mValue) + "\"";
			}
		}

		///<summary>
		/// рЙвАваЭ XHTML.
		/// </summary>
		[Description("The XHTML to represent this attribute"),
		Category("Output")]
		public string XHTML
		{
			get
			{
				// Only the name is lowercased for XHTML; the value keeps its case.
				if (mValue == null)
					return mName.ToLower();
				else
					return mName.ToLower() + "=\"" + HtmlEncoder.EncodeValue(mValue) + "\"";
			}
		}
	}

	///<summary>
	/// рЙХжйафд.
	/// </summary>
	public class HtmlAttributeCollection : CollectionBase
	{
		private HtmlElement mElement;

		///<summary>
		/// рЙСЯХжй ЭСЫ.
		/// </summary>
		public HtmlAttributeCollection()
		{
			mElement = null;
		}

		///<summary>
		/// рЙСЯХжй ЭСЫ.
		/// </summary>
		internal HtmlAttributeCollection(HtmlElement element)
		{
			mElement = element;
		}

		///<summary>
		/// рЙеТ тАЮглЙЮ ЭЫйХжй ЭганлжЯЦлЯав.
		/// </summary>
		public int Add(HtmlAttribute attribute)
		{
			return this.List.Add(attribute);
		}

		///<summary>
		///Gets or sets the html attribute at the indicated position
		/// </summary>
		///<param name="index">The index of the attribute to find.</param>
		///<returns>A HtmlAttribute</returns>
		[System.Runtime.CompilerServices.IndexerName("Attributes")]
		public HtmlAttribute this[int index]
		{
			get
			{
				return (HtmlAttribute) this.List[index];
			}
			set
			{
				this.List[index] = value;
			}
		}

		///<summary>
		/// тйЯЙжй ЭйОЯгояЯ ЭТЭХжйафЯ ЯнЛжйАл.
		/// </summary>
		public HtmlAttribute FindByName(string name)
		{
			// Returns null when no attribute matches. With duplicate names the first one wins.
			int index = IndexOf(name);
			if (index == -1)
				return null;

			return this[IndexOf(name)];
		}

		///<summary>
		/// рЙХжйаЯ.
		/// </summary>
		public int IndexOf(string name)
		{
			for(int i = 0; i < this.List.Count; ++i)
			{
				// The match ignores case, so "HREF" finds "href". A null name here or in the list
				// throws.
				if (this[i].Name.ToLower().Equals(name.ToLower()))
					return i;
			}
			return -1;
		}

		///<summary>
		/// рЙХжйаЯ.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Attributes")]
		public HtmlAttribute this[string name]
		{
			// A missing name yields null instead of an exception.
			get
			{
				return FindByName(name);
			}
		}
	}
}
