using System;
using System.Globalization;

using Dranefen.PluginsInterface;

namespace Dranefen.Plugins.AutoDesigner {
	/// <summary>
	/// The settings of a calendar: the language of its month names and the months it shows.
	/// </summary>
	public class CalendarsPopularPhotoSetTemplateParameters: PluginParameters {

		private int cultureLCID = CultureInfo.CurrentUICulture.LCID;
		private int startYear = DateTime.Today.Year;
		private int endYear = DateTime.Today.Year;
		private int startMonth = 1;
		private int endMonth = 12;

		/// <summary>Gets or sets the culture whose month names are shown.</summary>
		public int CultureLCID {
			get { return this.cultureLCID; }
			set { this.cultureLCID = value; }
		}

		/// <summary>Gets or sets the year of the first month.</summary>
		public int StartYear {
			get { return this.startYear; }
			set { this.startYear = value; }
		}

		/// <summary>Gets or sets the year of the last month.</summary>
		public int EndYear {
			get { return this.endYear; }
			set { this.endYear = value; }
		}

		/// <summary>Gets or sets the first month, 1 to 12.</summary>
		public int StartMonth {
			get { return this.startMonth; }
			set { this.startMonth = value; }
		}

		/// <summary>Gets or sets the last month, 1 to 12.</summary>
		public int EndMonth {
			get { return this.endMonth; }
			set { this.endMonth = value; }
		}
	}
}
