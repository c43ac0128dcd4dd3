/*
 * Describes one site map entry as four strings: the text shown, a target, a parent and a pop-out
 * image URL. Each has a property and a get/set method pair over one shared field.
 */
namespace Utility.Standard.Dto.IRP
{
	public class SiteMapDto
	{
		/// <summary>
		/// All four fields start as string.Empty, so reading an unset value gives "" instead of
		/// null; only an explicit null assignment makes it null.
		/// </summary>
		private string _PopOutImageUrl = string.Empty;
		public string PopOutImageUrl
		{
			get
			{
				return this._PopOutImageUrl;
			}

			set
			{
				this._PopOutImageUrl = value;
			}
		}
		public string getPopOutImageUrl()
		{
			return this._PopOutImageUrl;
		}
		public void setPopOutImageUrl(string url)
		{
			this._PopOutImageUrl = url;
		}
		
		private string _TextValue = string.Empty;
		public string TextValue
		{
			get
			{
				return this._TextValue;
			}

			set
			{
				this._TextValue = value;
			}
		}
		public string getTextValue()
		{
			return this._TextValue;
		}
		public void setTextValue(string textValue)
		{
			this._TextValue = textValue;
		}
				
		private string _Target = string.Empty;
		public string Target
		{
			get
			{
				return this._Target;
			}

			set
			{
				this._Target = value;
			}
		}
		public string getTarget()
		{
			return this._Target;
		}
		public void setTarget(string target)
		{
			this._Target = target;
		}

		private string _Parent = string.Empty;
		public string Parent
		{
			get
			{
				return this._Parent;
			}

			set
			{
				this._Parent = value;
			}
		}
		public string getParent()
		{
			return this._Parent;
		}
		public void setParent(string parent)
		{
			this._Parent = parent;
		}



		public SiteMapDto()
		{
		}
	}
}
