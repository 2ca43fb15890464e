using System;

// The managed items that the module tags to tree nodes and list items. Each holds the native
// record it stands for; disposing an item frees the record it owns and makes it invalid.
internal sealed unsafe class TABYLogonAccountsItem : IDisposable
{
	public bool bValid;
	public TAPMLogonAccounts* pAPMLogonAccounts;

	public void Dispose()
	{
		if (this.pAPMLogonAccounts != null)
		{
			Module1.free(this.pAPMLogonAccounts);
		}
		// Nulled after freeing, so a second Dispose frees nothing.
		this.pAPMLogonAccounts = null;
		this.bValid = false;
	}
}

internal sealed unsafe class TSSOSafeItem : IDisposable
{
	public bool bValid;
	public TAPMLogonSAFE* pAPMLogonSAFE;

	public void Dispose()
	{
		if (this.pAPMLogonSAFE != null)
		{
			Module1.free(this.pAPMLogonSAFE);
		}
		this.pAPMLogonSAFE = null;
		this.bValid = false;
	}
}

// the module frees pDeletedFileInfo itself before it disposes the item
internal sealed unsafe class TDeletedFileInfoItem : IDisposable
{
	public void* pDeletedFileInfo;

	public void Dispose()
	{
		// Only forgets the pointer; ClearDeletedFilesList deletes the record before calling this.
		this.pDeletedFileInfo = null;
	}
}

internal sealed class TABYOLEItem : IDisposable
{
	public void Dispose()
	{
	}
}

internal sealed class TABYWipeInternetItem : IDisposable
{
	public void Dispose()
	{
	}
}

internal sealed class TDATItem : IDisposable
{
	public void Dispose()
	{
	}
}
