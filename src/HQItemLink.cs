/*
 * Declares two byte-sized enums, each with None as its first member.
 */
using System.Data.SqlClient;
using MELDADEX.APP.DB;
using MELDADEX.APP.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.Fashion.DB
{
	public enum HQItemLinkAction : byte { None, Create, Link }
	public enum HQItemLinkReference : byte { None, Parent, TagAlong }
}
