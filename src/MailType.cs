/// <summary>
/// Kind of a mail in the slot lobby's mailbox: a link to a web page, a gift still to receive,
/// a gift already received, or nothing selected.
/// </summary>
public enum MailType
{
	WebPage,
	Receive,
	HaveReceive,
	None,
}
