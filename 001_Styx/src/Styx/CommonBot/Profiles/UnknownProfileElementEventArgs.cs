/*
 * Pairs one XElement with a Handled flag that starts false; both stay writable for subscribers.
 */
using System;
using System.Xml.Linq;
namespace Styx.CommonBot.Profiles
{
	public class UnknownProfileElementEventArgs : EventArgs
	{
		private XElement _element;
		private bool _handled;
		public XElement Element
		{
			get
			{
				return _element;
			}
			set
			{
				_element = value;
			}
		}
		public bool Handled
		{
			get
			{
				return _handled;
			}
			set
			{
				_handled = value;
			}
		}
		/// <summary>
		/// Internal, so only this assembly creates these args.
		/// </summary>
		internal UnknownProfileElementEventArgs(XElement e)
		{
			Element = e;
		}
	}
}
