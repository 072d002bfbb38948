/*
 * Event data for a failed ad load, with the reason in Message.
 */
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs
		: EventArgs
	{
		public AdFailedToLoadEventArgs() { }
		public String Message { get; set; }
	}
}
