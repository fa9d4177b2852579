internal partial class Module
{
	public unsafe static void delete(void* __unnamed000, void* __unnamed001)
	{
	}

	/// <summary>
	/// Returns what GetStdStringChars yields for the field at byte offset 12 of the error object.
	/// The error object is not otherwise touched.
	/// </summary>
	public unsafe static sbyte* GetLogicErrorMessage(std.logic_error* error)
	{
		return GetStdStringChars((std.q*)((nint)error + 12));
	}

	/// <summary>
	/// Tears down only the field at byte offset 4 with StringDestruct and leaves the object's other
	/// bytes alone. ReleaseSiteData calls this before passing the same pointer to delete.
	/// </summary>
	public unsafe static void SiteDataInterfaceDestruct(CISPSiteData* siteData)
	{
		StringDestruct((ATL.e*)((nint)siteData + 4));
	}

	/// <summary>
	/// Copies only the offset-4 field from source into target through StringAssign, then returns
	/// target. No other bytes of either object are read or written.
	/// </summary>
	public unsafe static CISPSiteData* SiteDataInterfaceAssign(CISPSiteData* target, CISPSiteData* source)
	{
		StringAssign((ATL.e*)((nint)target + 4), (ATL.e*)((nint)source + 4));
		return target;
	}

	/// <summary>
	/// Same offset-4 teardown as SiteDataInterfaceDestruct. ReleaseWebs runs it before delete.
	/// </summary>
	public unsafe static void WebsInterfaceDestruct(CISPWebs* webs)
	{
		StringDestruct((ATL.e*)((nint)webs + 4));
	}

	/// <summary>
	/// Copies just the offset-4 field with StringAssign and returns target, like
	/// SiteDataInterfaceAssign.
	/// </summary>
	public unsafe static CISPWebs* WebsInterfaceAssign(CISPWebs* target, CISPWebs* source)
	{
		StringAssign((ATL.e*)((nint)target + 4), (ATL.e*)((nint)source + 4));
		return target;
	}

	/// <summary>
	/// Offset-4 teardown used by ReleasePermissions before the pointer goes to delete.
	/// </summary>
	public unsafe static void PermissionsInterfaceDestruct(CISPPermissions* permissions)
	{
		StringDestruct((ATL.e*)((nint)permissions + 4));
	}

	/// <summary>
	/// Assigns only the field at offset 4 and returns target.
	/// </summary>
	public unsafe static CISPPermissions* PermissionsInterfaceAssign(CISPPermissions* target, CISPPermissions* source)
	{
		StringAssign((ATL.e*)((nint)target + 4), (ATL.e*)((nint)source + 4));
		return target;
	}

	/// <summary>
	/// Offset-4 teardown used by ReleaseUserGroup before delete.
	/// </summary>
	public unsafe static void UserGroupInterfaceDestruct(CISPUserGroup* userGroup)
	{
		StringDestruct((ATL.e*)((nint)userGroup + 4));
	}

	/// <summary>
	/// Assigns only the field at offset 4 and returns target.
	/// </summary>
	public unsafe static CISPUserGroup* UserGroupInterfaceAssign(CISPUserGroup* target, CISPUserGroup* source)
	{
		StringAssign((ATL.e*)((nint)target + 4), (ATL.e*)((nint)source + 4));
		return target;
	}

	/// <summary>
	/// Offset-4 teardown used by ReleaseLists before delete.
	/// </summary>
	public unsafe static void ListsInterfaceDestruct(CISPLists* lists)
	{
		StringDestruct((ATL.e*)((nint)lists + 4));
	}

	/// <summary>
	/// Assigns only the field at offset 4 and returns target.
	/// </summary>
	public unsafe static CISPLists* ListsInterfaceAssign(CISPLists* target, CISPLists* source)
	{
		StringAssign((ATL.e*)((nint)target + 4), (ATL.e*)((nint)source + 4));
		return target;
	}

	/// <summary>
	/// Sets credentials on the proxy whose GCHandle value is stored as a 32-bit int at byte offset
	/// 8 of lists. A nonzero flag selects CredentialCache.DefaultCredentials and ignores the three
	/// string arguments. Zero builds a NetworkCredential from strName, strPwd and strDomain, each
	/// turned into a managed string by reading the GetStringChars pointer as null-terminated
	/// UTF-16. A handle target that is not a WebClientProtocol makes the cast throw
	/// InvalidCastException.
	/// </summary>
	public unsafe static void SetListsCredentials(CSPLists* lists, int bUseWindowLoginAccount, ATL.e* strName, ATL.e* strPwd, ATL.e* strDomain)
	{
		nint proxyPointer, windowsProxyPointer;
		System.Runtime.InteropServices.GCHandle proxyHandle;
		if (bUseWindowLoginAccount != 0)
		{
			// Both branches read the same slot at offset 8. A zero value there makes the
			// IntPtr-to-GCHandle conversion throw InvalidOperationException before any credential
			// is set.
			windowsProxyPointer = new System.IntPtr(*(int*)((nint)lists + 8));
			System.Runtime.InteropServices.GCHandle windowsProxyHandle = (System.Runtime.InteropServices.GCHandle)windowsProxyPointer;
			((System.Web.Services.Protocols.WebClientProtocol)windowsProxyHandle.Target).Credentials = System.Net.CredentialCache.DefaultCredentials;
		}
		else
		{
			proxyPointer = new System.IntPtr(*(int*)((nint)lists + 8));
			proxyHandle = (System.Runtime.InteropServices.GCHandle)proxyPointer;
			((System.Web.Services.Protocols.WebClientProtocol)proxyHandle.Target).Credentials = new System.Net.NetworkCredential(new string((char*)GetStringChars((ATL.at*)strName)), new string((char*)GetStringChars((ATL.at*)strPwd)), new string((char*)GetStringChars((ATL.at*)strDomain)));
		}
	}

	/// <summary>
	/// Constructs the caller-supplied url from the field at byte offset 4 with StringConstruct and
	/// returns the same url pointer. url is treated as storage to construct into, so the caller
	/// owns whatever ends up there.
	/// </summary>
	public unsafe static ATL.e* GetListsUrl(CSPLists* lists, ATL.e* url)
	{
		StringConstruct(url, (ATL.e*)((nint)lists + 4));
		return url;
	}

	public unsafe static CISPLists* CreateLists()
	{
		CSPLists* memory = (CSPLists*)@new(12u);
		bool constructed = false;
		CSPLists* lists;
		try
		{
			if (memory != null)
			{
				lists = ListsConstruct(memory);
			}
			else
			{
				lists = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		return (CISPLists*)lists;
	}

	/// <summary>
	/// Null is accepted and does nothing. Otherwise it runs the offset-4 teardown and then passes
	/// the pointer to delete, so the pointer should come from CreateLists and must not be used
	/// afterward.
	/// </summary>
	public unsafe static void ReleaseLists(CISPLists* lists)
	{
		if (lists != null)
		{
			ListsInterfaceDestruct(lists);
			delete((void*)lists);
		}
	}

	/// <summary>
	/// The slot holds a GCHandle value as a 32-bit int. The handle is freed and the slot set to 0,
	/// so a second call on the same slot reads zero, which the GCHandle conversion rejects with
	/// InvalidOperationException.
	/// </summary>
	public unsafe static void FreeListsHandle(cb* handle)
	{
		System.Runtime.InteropServices.GCHandle gcHandle;
		nint pointer;
		pointer = new System.IntPtr(*(int*)handle);
		gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
		gcHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Reads the same slot as FreeListsHandle without freeing it and casts the target to
	/// ListsService.Lists. A target of another type throws InvalidCastException, and after
	/// FreeListsHandle the slot is 0, so the conversion fails.
	/// </summary>
	public unsafe static ListsService.Lists GetListsProxy(cb* handle)
	{
		nint pointer;
		pointer = new System.IntPtr(*(int*)handle);
		System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
		return (ListsService.Lists)gcHandle.Target;
	}

	/// <summary>
	/// Empties the vector. Offset 4 holds the start of the element block and offset 8 the end of
	/// the used elements. If the block exists, each 12-byte element in between is destroyed and the
	/// block goes to delete. All three pointers at offsets 4, 8 and 12 are then zeroed. With a null
	/// start only the zeroing runs, so a second call changes nothing.
	/// </summary>
	public unsafe static void ListItemVectorTidy(std.ar* vector)
	{
		CISPLists.SP_LIST_ITEM* first = (CISPLists.SP_LIST_ITEM*)(*(int*)((nint)vector + 4));
		if (first != null)
		{
			std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
			DestroyListItems(first, (CISPLists.SP_LIST_ITEM*)(*(int*)((nint)vector + 8)), (std.cd*)vector, tag);
			delete((void*)first);
		}
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		*(int*)((nint)vector + 12) = 0;
	}

	/// <summary>
	/// The count is the byte distance from start to end divided by the 12-byte element size. For
	/// example, start 0x1000 and end 0x1024 give 36 / 12 = 3. A null start returns 0 without
	/// reading the end pointer.
	/// </summary>
	public unsafe static uint ListItemVectorSize(std.ar* vector)
	{
		uint first = (uint)(*(int*)((nint)vector + 4));
		int count;
		if (first == 0u)
		{
			count = 0;
		}
		else
		{
			count = (*(int*)((nint)vector + 8) - (int)first) / 12;
		}
		return (uint)count;
	}

	/// <summary>
	/// Fills _Count elements starting at _Ptr with copies of _Val through
	/// UninitializedFillListItems, passing the vector as the allocator argument. Returns the
	/// address just past the last filled element: _Count 3 gives _Ptr plus 36 bytes.
	/// </summary>
	public unsafe static CISPLists.SP_LIST_ITEM* ListItemVectorFill(std.ar* vector, CISPLists.SP_LIST_ITEM* _Ptr, uint _Count, CISPLists.SP_LIST_ITEM* _Val)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		UninitializedFillListItems(_Ptr, _Count, _Val, (std.cd*)vector, tag);
		return (CISPLists.SP_LIST_ITEM*)((int)(_Count * 12u) + (nint)_Ptr);
	}

	/// <summary>
	/// Destroys [_First, _Last) through DestroyListItems with the vector as the allocator argument.
	/// Nothing is passed to delete here, so the block itself stays allocated.
	/// </summary>
	public unsafe static void ListItemVectorDestroy(std.ar* vector, CISPLists.SP_LIST_ITEM* _First, CISPLists.SP_LIST_ITEM* _Last)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		DestroyListItems(_First, _Last, (std.cd*)vector, tag);
	}

	/// <summary>
	/// Forwards to UninitializedMoveListItems with the vector as the allocator argument and returns
	/// its result unchanged.
	/// </summary>
	public unsafe static CISPLists.SP_LIST_ITEM* ListItemVectorMove(std.ar* vector, CISPLists.SP_LIST_ITEM* _First, CISPLists.SP_LIST_ITEM* _Last, CISPLists.SP_LIST_ITEM* _Ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return UninitializedMoveListItems(_First, _Last, _Ptr, (std.cd*)vector, tag);
	}

	/// <summary>
	/// Assigns _Val to every 12-byte element in [_First, _Last), copying its fields at offsets 0, 4
	/// and 8 with StringAssign. The source field addresses are computed once, before the loop. An
	/// empty range does nothing. Otherwise _Last must lie a whole number of 12-byte steps after
	/// _First, because the loop stops only on exact equality.
	/// </summary>
	public unsafe static void FillListItems(CISPLists.SP_LIST_ITEM* _First, CISPLists.SP_LIST_ITEM* _Last, CISPLists.SP_LIST_ITEM* _Val)
	{
		if (_First != _Last)
		{
			CISPLists.SP_LIST_ITEM* thirdField;
			CISPLists.SP_LIST_ITEM* secondField = (CISPLists.SP_LIST_ITEM*)((nint)_Val + 4);
			thirdField = (CISPLists.SP_LIST_ITEM*)((nint)_Val + 8);
			do
			{
				StringAssign((ATL.e*)_First, (ATL.e*)_Val);
				StringAssign((ATL.e*)((nint)_First + 4), (ATL.e*)secondField);
				StringAssign((ATL.e*)((nint)_First + 8), (ATL.e*)thirdField);
				_First = (CISPLists.SP_LIST_ITEM*)((nint)_First + 12);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Calls ListItemDestruct on each 12-byte element from _First up to _Last; _Al and iteratorTag
	/// are not read. The exact-equality stop means the distance must be a multiple of 12.
	/// </summary>
	public unsafe static void DestroyListItems(CISPLists.SP_LIST_ITEM* _First, CISPLists.SP_LIST_ITEM* _Last, std.cd* _Al, std._Nonscalar_ptr_iterator_tag iteratorTag)
	{
		if (_First != _Last)
		{
			do
			{
				ListItemDestruct(_First);
				_First = (CISPLists.SP_LIST_ITEM*)((nint)_First + 12);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Copies [_First, _Last) so that it ends at _Dest, working from the last element toward the
	/// first. Going backward keeps the copy correct when the destination overlaps the source
	/// further along in memory. Returns the new start of the copied range: two elements ending at
	/// 0x2018 return 0x2000.
	/// </summary>
	public unsafe static CISPLists.SP_LIST_ITEM* CopyListItemsBackward(CISPLists.SP_LIST_ITEM* _First, CISPLists.SP_LIST_ITEM* _Last, CISPLists.SP_LIST_ITEM* _Dest, std._Nonscalar_ptr_iterator_tag iteratorTag)
	{
		if (_First != _Last)
		{
			do
			{
				_Last = (CISPLists.SP_LIST_ITEM*)((nint)_Last - 12);
				_Dest = (CISPLists.SP_LIST_ITEM*)((nint)_Dest - 12);
				StringAssign((ATL.e*)_Dest, (ATL.e*)_Last);
				StringAssign((ATL.e*)((nint)_Dest + 4), (ATL.e*)((nint)_Last + 4));
				StringAssign((ATL.e*)((nint)_Dest + 8), (ATL.e*)((nint)_Last + 8));
			}
			while (_Last != _First);
		}
		return _Dest;
	}

	/// <summary>
	/// Constructs url from the offset-4 field of siteData and returns url, as GetListsUrl does.
	/// </summary>
	public unsafe static ATL.e* GetSiteDataUrl(CSPSiteData* siteData, ATL.e* url)
	{
		StringConstruct(url, (ATL.e*)((nint)siteData + 4));
		return url;
	}

	/// <summary>
	/// Same two-way credential choice as SetListsCredentials, applied to the GCHandle stored at
	/// offset 8 of siteData. A nonzero bWindowsLogin ignores strName, strPwd and strDmn.
	/// </summary>
	public unsafe static void SetSiteDataCredentials(CSPSiteData* siteData, int bWindowsLogin, ATL.e* strName, ATL.e* strPwd, ATL.e* strDmn)
	{
		nint proxyPointer, windowsProxyPointer;
		System.Runtime.InteropServices.GCHandle proxyHandle;
		if (bWindowsLogin != 0)
		{
			windowsProxyPointer = new System.IntPtr(*(int*)((nint)siteData + 8));
			System.Runtime.InteropServices.GCHandle windowsProxyHandle = (System.Runtime.InteropServices.GCHandle)windowsProxyPointer;
			((System.Web.Services.Protocols.WebClientProtocol)windowsProxyHandle.Target).Credentials = System.Net.CredentialCache.DefaultCredentials;
		}
		else
		{
			proxyPointer = new System.IntPtr(*(int*)((nint)siteData + 8));
			proxyHandle = (System.Runtime.InteropServices.GCHandle)proxyPointer;
			((System.Web.Services.Protocols.WebClientProtocol)proxyHandle.Target).Credentials = new System.Net.NetworkCredential(new string((char*)GetStringChars((ATL.at*)strName)), new string((char*)GetStringChars((ATL.at*)strPwd)), new string((char*)GetStringChars((ATL.at*)strDmn)));
		}
	}

	/// <summary>
	/// Constructs only the field at byte offset 4 of the 8-byte item and returns item. The int at
	/// offset 0 is left unchanged.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public unsafe static CISPSiteData.SP_SITEDATA_LISTITEM* SiteDataListItemConstruct(CISPSiteData.SP_SITEDATA_LISTITEM* item)
	{
		StringConstruct((ATL.e*)((nint)item + 4));
		return item;
	}

	/// <summary>
	/// Destructs only the offset-4 field. The int at offset 0 is copied directly everywhere else in
	/// this class and gets no teardown.
	/// </summary>
	public unsafe static void SiteDataListItemDestruct(CISPSiteData.SP_SITEDATA_LISTITEM* item)
	{
		StringDestruct((ATL.e*)((nint)item + 4));
	}

	public unsafe static CISPSiteData* CreateSiteData()
	{
		CSPSiteData* memory = (CSPSiteData*)@new(12u);
		bool constructed = false;
		CSPSiteData* siteData;
		try
		{
			if (memory != null)
			{
				siteData = SiteDataConstruct(memory);
			}
			else
			{
				siteData = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		return (CISPSiteData*)siteData;
	}

	/// <summary>
	/// Null is a no-op. Otherwise it runs the offset-4 teardown, then passes the pointer to delete.
	/// </summary>
	public unsafe static void ReleaseSiteData(CISPSiteData* siteData)
	{
		if (siteData != null)
		{
			SiteDataInterfaceDestruct(siteData);
			delete((void*)siteData);
		}
	}

	/// <summary>
	/// Frees the GCHandle held in the slot and sets the slot to 0. A repeat call reads zero and the
	/// conversion throws InvalidOperationException.
	/// </summary>
	public unsafe static void FreeSiteDataHandle(da* handle)
	{
		System.Runtime.InteropServices.GCHandle gcHandle;
		nint pointer;
		pointer = new System.IntPtr(*(int*)handle);
		gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
		gcHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Returns the handle target cast to SiteDataService.SiteData without freeing it. This fails
	/// once FreeSiteDataHandle has zeroed the slot.
	/// </summary>
	public unsafe static SiteDataService.SiteData GetSiteDataProxy(da* handle)
	{
		nint pointer;
		pointer = new System.IntPtr(*(int*)handle);
		System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
		return (SiteDataService.SiteData)gcHandle.Target;
	}

	/// <summary>
	/// Elements are 8 bytes, so a right shift by 3 divides the byte span. For example, start 0x1000
	/// and end 0x1018 give 24 &gt;&gt; 3 = 3. A null start returns 0.
	/// </summary>
	public unsafe static uint SiteDataListItemVectorSize(std.cy* vector)
	{
		uint first = (uint)(*(int*)((nint)vector + 4));
		int count;
		if (first == 0u)
		{
			count = 0;
		}
		else
		{
			count = *(int*)((nint)vector + 8) - (int)first >> 3;
		}
		return (uint)count;
	}

	/// <summary>
	/// Fills _Count 8-byte items from _Val and returns _Ptr advanced by _Count * 8 bytes, e.g. 40
	/// bytes for five items.
	/// </summary>
	public unsafe static CISPSiteData.SP_SITEDATA_LISTITEM* SiteDataListItemVectorFill(std.cy* vector, CISPSiteData.SP_SITEDATA_LISTITEM* _Ptr, uint _Count, CISPSiteData.SP_SITEDATA_LISTITEM* _Val)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		UninitializedFillSiteDataListItems(_Ptr, _Count, _Val, (std.db*)vector, tag);
		return (CISPSiteData.SP_SITEDATA_LISTITEM*)((int)(_Count * 8u) + (nint)_Ptr);
	}

	/// <summary>
	/// Elements are 48 bytes: start 0x1000 and end 0x1060 give 96 / 48 = 2. A null start returns 0.
	/// </summary>
	public unsafe static uint SiteDataListVectorSize(std.cz* vector)
	{
		uint first = (uint)(*(int*)((nint)vector + 4));
		int count;
		if (first == 0u)
		{
			count = 0;
		}
		else
		{
			count = (*(int*)((nint)vector + 8) - (int)first) / 48;
		}
		return (uint)count;
	}

	/// <summary>
	/// Fills _Count 48-byte records and returns _Ptr advanced by _Count * 48 bytes, e.g. 96 for two
	/// records.
	/// </summary>
	public unsafe static CISPSiteData.SP_SITEDATA_LIST* SiteDataListVectorFill(std.cz* vector, CISPSiteData.SP_SITEDATA_LIST* _Ptr, uint _Count, CISPSiteData.SP_SITEDATA_LIST* _Val)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		UninitializedFillSiteDataLists(_Ptr, _Count, _Val, (std.dc*)vector, tag);
		return (CISPSiteData.SP_SITEDATA_LIST*)((int)(_Count * 48u) + (nint)_Ptr);
	}

	/// <summary>
	/// Destroys the 8-byte items in [_First, _Last) with the vector as the allocator argument; the
	/// block itself is not passed to delete.
	/// </summary>
	public unsafe static void SiteDataListItemVectorDestroy(std.cy* vector, CISPSiteData.SP_SITEDATA_LISTITEM* _First, CISPSiteData.SP_SITEDATA_LISTITEM* _Last)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		DestroySiteDataListItems(_First, _Last, (std.db*)vector, tag);
	}

	/// <summary>
	/// Destroys the 48-byte records in [_First, _Last) through DestroySiteDataLists; the block
	/// stays allocated.
	/// </summary>
	public unsafe static void SiteDataListVectorDestroy(std.cz* vector, CISPSiteData.SP_SITEDATA_LIST* _First, CISPSiteData.SP_SITEDATA_LIST* _Last)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		DestroySiteDataLists(_First, _Last, (std.dc*)vector, tag);
	}

	/// <summary>
	/// Forwards to UninitializedMoveSiteDataListItems and returns its result.
	/// </summary>
	public unsafe static CISPSiteData.SP_SITEDATA_LISTITEM* SiteDataListItemVectorMove(std.cy* vector, CISPSiteData.SP_SITEDATA_LISTITEM* _First, CISPSiteData.SP_SITEDATA_LISTITEM* _Last, CISPSiteData.SP_SITEDATA_LISTITEM* _Ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return UninitializedMoveSiteDataListItems(_First, _Last, _Ptr, (std.db*)vector, tag);
	}

	/// <summary>
	/// Writes _Val into each 8-byte item in [_First, _Last). The int at offset 0 is copied directly
	/// and the field at offset 4 through StringAssign. The loop stops on exact equality, so the
	/// span must be a multiple of 8.
	/// </summary>
	public unsafe static void FillSiteDataListItems(CISPSiteData.SP_SITEDATA_LISTITEM* _First, CISPSiteData.SP_SITEDATA_LISTITEM* _Last, CISPSiteData.SP_SITEDATA_LISTITEM* _Val)
	{
		if (_First != _Last)
		{
			CISPSiteData.SP_SITEDATA_LISTITEM* textField = (CISPSiteData.SP_SITEDATA_LISTITEM*)((nint)_Val + 4);
			do
			{
				*(int*)_First = *(int*)_Val;
				StringAssign((ATL.e*)((nint)_First + 4), (ATL.e*)textField);
				_First = (CISPSiteData.SP_SITEDATA_LISTITEM*)((nint)_First + 8);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Forwards to UninitializedMoveSiteDataLists and returns its result.
	/// </summary>
	public unsafe static CISPSiteData.SP_SITEDATA_LIST* SiteDataListVectorMove(std.cz* vector, CISPSiteData.SP_SITEDATA_LIST* _First, CISPSiteData.SP_SITEDATA_LIST* _Last, CISPSiteData.SP_SITEDATA_LIST* _Ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return UninitializedMoveSiteDataLists(_First, _Last, _Ptr, (std.dc*)vector, tag);
	}

	/// <summary>
	/// Copies a 48-byte record field by field across twelve 4-byte slots. The ints at offsets 0, 4,
	/// 24 and 40 are copied directly, and the eight fields at 8, 12, 16, 20, 28, 32, 36 and 44 go
	/// through StringAssign. That gives 12 × 4 = 48 bytes, matching the record step used by the
	/// vector helpers. Returns target.
	/// </summary>
	public unsafe static CISPSiteData.SP_SITEDATA_LIST* SiteDataListAssign(CISPSiteData.SP_SITEDATA_LIST* target, CISPSiteData.SP_SITEDATA_LIST* source)
	{
		*(int*)target = *(int*)source;
		*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
		StringAssign((ATL.e*)((nint)target + 8), (ATL.e*)((nint)source + 8));
		StringAssign((ATL.e*)((nint)target + 12), (ATL.e*)((nint)source + 12));
		StringAssign((ATL.e*)((nint)target + 16), (ATL.e*)((nint)source + 16));
		StringAssign((ATL.e*)((nint)target + 20), (ATL.e*)((nint)source + 20));
		*(int*)((nint)target + 24) = *(int*)((nint)source + 24);
		StringAssign((ATL.e*)((nint)target + 28), (ATL.e*)((nint)source + 28));
		StringAssign((ATL.e*)((nint)target + 32), (ATL.e*)((nint)source + 32));
		StringAssign((ATL.e*)((nint)target + 36), (ATL.e*)((nint)source + 36));
		*(int*)((nint)target + 40) = *(int*)((nint)source + 40);
		StringAssign((ATL.e*)((nint)target + 44), (ATL.e*)((nint)source + 44));
		return target;
	}

	/// <summary>
	/// Backward copy of 8-byte items ending at _Dest: the offset-0 int is copied directly and the
	/// offset-4 field through StringAssign. Returns the new start, e.g. three items ending at
	/// 0x3018 return 0x3000.
	/// </summary>
	public unsafe static CISPSiteData.SP_SITEDATA_LISTITEM* CopySiteDataListItemsBackward(CISPSiteData.SP_SITEDATA_LISTITEM* _First, CISPSiteData.SP_SITEDATA_LISTITEM* _Last, CISPSiteData.SP_SITEDATA_LISTITEM* _Dest, std._Nonscalar_ptr_iterator_tag iteratorTag)
	{
		if (_First != _Last)
		{
			do
			{
				_Last = (CISPSiteData.SP_SITEDATA_LISTITEM*)((nint)_Last - 8);
				_Dest = (CISPSiteData.SP_SITEDATA_LISTITEM*)((nint)_Dest - 8);
				*(int*)_Dest = *(int*)_Last;
				StringAssign((ATL.e*)((nint)_Dest + 4), (ATL.e*)((nint)_Last + 4));
			}
			while (_Last != _First);
		}
		return _Dest;
	}

	/// <summary>
	/// Backward copy of 48-byte records through SiteDataListAssign. Returns the new start, so two
	/// records ending at 0x4060 return 0x4000.
	/// </summary>
	public unsafe static CISPSiteData.SP_SITEDATA_LIST* CopySiteDataListsBackward(CISPSiteData.SP_SITEDATA_LIST* _First, CISPSiteData.SP_SITEDATA_LIST* _Last, CISPSiteData.SP_SITEDATA_LIST* _Dest, std._Nonscalar_ptr_iterator_tag iteratorTag)
	{
		if (_First != _Last)
		{
			do
			{
				_Last = (CISPSiteData.SP_SITEDATA_LIST*)((nint)_Last - 48);
				_Dest = (CISPSiteData.SP_SITEDATA_LIST*)((nint)_Dest - 48);
				SiteDataListAssign(_Dest, _Last);
			}
			while (_Last != _First);
		}
		return _Dest;
	}

	/// <summary>
	/// Calls SiteDataListItemDestruct on each 8-byte item; the span must be a multiple of 8 for the
	/// equality stop to be reached.
	/// </summary>
	public unsafe static void DestroySiteDataListItems(CISPSiteData.SP_SITEDATA_LISTITEM* _First, CISPSiteData.SP_SITEDATA_LISTITEM* _Last, std.db* _Al, std._Nonscalar_ptr_iterator_tag iteratorTag)
	{
		if (_First != _Last)
		{
			do
			{
				SiteDataListItemDestruct(_First);
				_First = (CISPSiteData.SP_SITEDATA_LISTITEM*)((nint)_First + 8);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Calls SiteDataListDestruct on each 48-byte record until _First reaches _Last exactly.
	/// </summary>
	public unsafe static void DestroySiteDataLists(CISPSiteData.SP_SITEDATA_LIST* _First, CISPSiteData.SP_SITEDATA_LIST* _Last, std.dc* _Al, std._Nonscalar_ptr_iterator_tag iteratorTag)
	{
		if (_First != _Last)
		{
			do
			{
				SiteDataListDestruct(_First);
				_First = (CISPSiteData.SP_SITEDATA_LIST*)((nint)_First + 48);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Constructs url from the offset-4 field of webs and returns url.
	/// </summary>
	public unsafe static ATL.e* GetWebsUrl(CSPWebs* webs, ATL.e* url)
	{
		StringConstruct(url, (ATL.e*)((nint)webs + 4));
		return url;
	}

	/// <summary>
	/// Same credential choice as SetListsCredentials, applied to the GCHandle stored at offset 8 of
	/// webs.
	/// </summary>
	public unsafe static void SetWebsCredentials(CSPWebs* webs, int bWindowsLogin, ATL.e* strName, ATL.e* strPwd, ATL.e* strDmn)
	{
		nint proxyPointer, windowsProxyPointer;
		System.Runtime.InteropServices.GCHandle proxyHandle;
		if (bWindowsLogin != 0)
		{
			windowsProxyPointer = new System.IntPtr(*(int*)((nint)webs + 8));
			System.Runtime.InteropServices.GCHandle windowsProxyHandle = (System.Runtime.InteropServices.GCHandle)windowsProxyPointer;
			((System.Web.Services.Protocols.WebClientProtocol)windowsProxyHandle.Target).Credentials = System.Net.CredentialCache.DefaultCredentials;
		}
		else
		{
			proxyPointer = new System.IntPtr(*(int*)((nint)webs + 8));
			proxyHandle = (System.Runtime.InteropServices.GCHandle)proxyPointer;
			((System.Web.Services.Protocols.WebClientProtocol)proxyHandle.Target).Credentials = new System.Net.NetworkCredential(new string((char*)GetStringChars((ATL.at*)strName)), new string((char*)GetStringChars((ATL.at*)strPwd)), new string((char*)GetStringChars((ATL.at*)strDmn)));
		}
	}

	/// <summary>
	/// Allocates 12 bytes and builds them with WebsConstruct. The block is passed to delete only if
	/// construction throws, and a null allocation returns null.
	/// </summary>
	public unsafe static CISPWebs* CreateWebs()
	{
		CSPWebs* memory = (CSPWebs*)@new(12u);
		bool constructed = false;
		CSPWebs* webs;
		try
		{
			if (memory != null)
			{
				webs = WebsConstruct(memory);
			}
			else
			{
				webs = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		return (CISPWebs*)webs;
	}

	/// <summary>
	/// Null is a no-op. Otherwise it runs the offset-4 teardown, then delete.
	/// </summary>
	public unsafe static void ReleaseWebs(CISPWebs* webs)
	{
		if (webs != null)
		{
			WebsInterfaceDestruct(webs);
			delete((void*)webs);
		}
	}

	/// <summary>
	/// Frees the handle in the slot and zeroes the slot, so later conversions of that slot throw.
	/// </summary>
	public unsafe static void FreeWebsHandle(df* handle)
	{
		System.Runtime.InteropServices.GCHandle gcHandle;
		nint pointer;
		pointer = new System.IntPtr(*(int*)handle);
		gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
		gcHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Casts the handle target to WebsService.Webs without freeing it.
	/// </summary>
	public unsafe static WebsService.Webs GetWebsProxy(df* handle)
	{
		nint pointer;
		pointer = new System.IntPtr(*(int*)handle);
		System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
		return (WebsService.Webs)gcHandle.Target;
	}

	/// <summary>
	/// Elements are 8 bytes: start 0x1000 and end 0x1010 give 16 &gt;&gt; 3 = 2. A null start
	/// returns 0.
	/// </summary>
	public unsafe static uint SiteInfoVectorSize(std.de* vector)
	{
		uint first = (uint)(*(int*)((nint)vector + 4));
		int count;
		if (first == 0u)
		{
			count = 0;
		}
		else
		{
			count = *(int*)((nint)vector + 8) - (int)first >> 3;
		}
		return (uint)count;
	}

	/// <summary>
	/// Fills _Count 8-byte elements and returns _Ptr plus _Count * 8 bytes.
	/// </summary>
	public unsafe static CISPWebs.SP_SITE_INFO* SiteInfoVectorFill(std.de* vector, CISPWebs.SP_SITE_INFO* _Ptr, uint _Count, CISPWebs.SP_SITE_INFO* _Val)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		UninitializedFillSiteInfos(_Ptr, _Count, _Val, (std.dg*)vector, tag);
		return (CISPWebs.SP_SITE_INFO*)((int)(_Count * 8u) + (nint)_Ptr);
	}

	/// <summary>
	/// Destroys [_First, _Last) via DestroySiteInfos without releasing the block.
	/// </summary>
	public unsafe static void SiteInfoVectorDestroy(std.de* vector, CISPWebs.SP_SITE_INFO* _First, CISPWebs.SP_SITE_INFO* _Last)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		DestroySiteInfos(_First, _Last, (std.dg*)vector, tag);
	}

	/// <summary>
	/// Forwards to UninitializedMoveSiteInfos and returns its result.
	/// </summary>
	public unsafe static CISPWebs.SP_SITE_INFO* SiteInfoVectorMove(std.de* vector, CISPWebs.SP_SITE_INFO* _First, CISPWebs.SP_SITE_INFO* _Last, CISPWebs.SP_SITE_INFO* _Ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return UninitializedMoveSiteInfos(_First, _Last, _Ptr, (std.dg*)vector, tag);
	}

	/// <summary>
	/// Assigns both fields of _Val, at offsets 0 and 4, to every 8-byte element with StringAssign.
	/// The address of the second source field is taken once, before the loop.
	/// </summary>
	public unsafe static void FillSiteInfos(CISPWebs.SP_SITE_INFO* _First, CISPWebs.SP_SITE_INFO* _Last, CISPWebs.SP_SITE_INFO* _Val)
	{
		if (_First != _Last)
		{
			CISPWebs.SP_SITE_INFO* secondField = (CISPWebs.SP_SITE_INFO*)((nint)_Val + 4);
			do
			{
				StringAssign((ATL.e*)_First, (ATL.e*)_Val);
				StringAssign((ATL.e*)((nint)_First + 4), (ATL.e*)secondField);
				_First = (CISPWebs.SP_SITE_INFO*)((nint)_First + 8);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Backward copy of 8-byte elements using StringAssign on both fields; returns the new start of
	/// the destination range.
	/// </summary>
	public unsafe static CISPWebs.SP_SITE_INFO* CopySiteInfosBackward(CISPWebs.SP_SITE_INFO* _First, CISPWebs.SP_SITE_INFO* _Last, CISPWebs.SP_SITE_INFO* _Dest, std._Nonscalar_ptr_iterator_tag iteratorTag)
	{
		if (_First != _Last)
		{
			do
			{
				_Last = (CISPWebs.SP_SITE_INFO*)((nint)_Last - 8);
				_Dest = (CISPWebs.SP_SITE_INFO*)((nint)_Dest - 8);
				StringAssign((ATL.e*)_Dest, (ATL.e*)_Last);
				StringAssign((ATL.e*)((nint)_Dest + 4), (ATL.e*)((nint)_Last + 4));
			}
			while (_Last != _First);
		}
		return _Dest;
	}

	/// <summary>
	/// Calls SiteInfoDestruct on each 8-byte element until _First equals _Last.
	/// </summary>
	public unsafe static void DestroySiteInfos(CISPWebs.SP_SITE_INFO* _First, CISPWebs.SP_SITE_INFO* _Last, std.dg* _Al, std._Nonscalar_ptr_iterator_tag iteratorTag)
	{
		if (_First != _Last)
		{
			do
			{
				SiteInfoDestruct(_First);
				_First = (CISPWebs.SP_SITE_INFO*)((nint)_First + 8);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Constructs url from the offset-4 field of permissions and returns url.
	/// </summary>
	public unsafe static ATL.e* GetPermissionsUrl(CSPPermissions* permissions, ATL.e* url)
	{
		StringConstruct(url, (ATL.e*)((nint)permissions + 4));
		return url;
	}

	/// <summary>
	/// Same credential choice as SetListsCredentials, applied to the GCHandle stored at offset 8 of
	/// permissions.
	/// </summary>
	public unsafe static void SetPermissionsCredentials(CSPPermissions* permissions, int bWindowsLogin, ATL.e* strName, ATL.e* strPwd, ATL.e* strDmn)
	{
		nint proxyPointer, windowsProxyPointer;
		System.Runtime.InteropServices.GCHandle proxyHandle;
		if (bWindowsLogin != 0)
		{
			windowsProxyPointer = new System.IntPtr(*(int*)((nint)permissions + 8));
			System.Runtime.InteropServices.GCHandle windowsProxyHandle = (System.Runtime.InteropServices.GCHandle)windowsProxyPointer;
			((System.Web.Services.Protocols.WebClientProtocol)windowsProxyHandle.Target).Credentials = System.Net.CredentialCache.DefaultCredentials;
		}
		else
		{
			proxyPointer = new System.IntPtr(*(int*)((nint)permissions + 8));
			proxyHandle = (System.Runtime.InteropServices.GCHandle)proxyPointer;
			((System.Web.Services.Protocols.WebClientProtocol)proxyHandle.Target).Credentials = new System.Net.NetworkCredential(new string((char*)GetStringChars((ATL.at*)strName)), new string((char*)GetStringChars((ATL.at*)strPwd)), new string((char*)GetStringChars((ATL.at*)strDmn)));
		}
	}

	/// <summary>
	/// Allocates 12 bytes and builds them with PermissionsConstruct. The block is passed to delete
	/// only when construction throws.
	/// </summary>
	public unsafe static CISPPermissions* CreatePermissions()
	{
		CSPPermissions* memory = (CSPPermissions*)@new(12u);
		bool constructed = false;
		CSPPermissions* permissions;
		try
		{
			if (memory != null)
			{
				permissions = PermissionsConstruct(memory);
			}
			else
			{
				permissions = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		return (CISPPermissions*)permissions;
	}

	/// <summary>
	/// Null is a no-op. Otherwise it runs the offset-4 teardown, then delete.
	/// </summary>
	public unsafe static void ReleasePermissions(CISPPermissions* permissions)
	{
		if (permissions != null)
		{
			PermissionsInterfaceDestruct(permissions);
			delete((void*)permissions);
		}
	}

	/// <summary>
	/// Frees the handle in the slot and zeroes the slot.
	/// </summary>
	public unsafe static void FreePermissionsHandle(dk* handle)
	{
		System.Runtime.InteropServices.GCHandle gcHandle;
		nint pointer;
		pointer = new System.IntPtr(*(int*)handle);
		gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
		gcHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Casts the handle target to PermissionsService.Permissions without freeing it.
	/// </summary>
	public unsafe static PermissionsService.Permissions GetPermissionsProxy(dk* handle)
	{
		nint pointer;
		pointer = new System.IntPtr(*(int*)handle);
		System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
		return (PermissionsService.Permissions)gcHandle.Target;
	}

	/// <summary>
	/// Same emptying steps as ListItemVectorTidy for 12-byte user-group records: destroy the used
	/// range, pass the block to delete, then zero offsets 4, 8 and 12.
	/// </summary>
	public unsafe static void UserGroupInfoVectorTidy(std.dj* vector)
	{
		CISPPermissions.SP_USERGROUP_INFO* first = (CISPPermissions.SP_USERGROUP_INFO*)(*(int*)((nint)vector + 4));
		if (first != null)
		{
			std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
			DestroyUserGroupInfos(first, (CISPPermissions.SP_USERGROUP_INFO*)(*(int*)((nint)vector + 8)), (std.dl*)vector, tag);
			delete((void*)first);
		}
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		*(int*)((nint)vector + 12) = 0;
	}

	/// <summary>
	/// 12-byte records: start 0x1000 and end 0x1030 give 48 / 12 = 4. A null start returns 0.
	/// </summary>
	public unsafe static uint UserGroupInfoVectorSize(std.dj* vector)
	{
		uint first = (uint)(*(int*)((nint)vector + 4));
		int count;
		if (first == 0u)
		{
			count = 0;
		}
		else
		{
			count = (*(int*)((nint)vector + 8) - (int)first) / 12;
		}
		return (uint)count;
	}

	/// <summary>
	/// Fills _Count 12-byte records and returns _Ptr plus _Count * 12 bytes.
	/// </summary>
	public unsafe static CISPPermissions.SP_USERGROUP_INFO* UserGroupInfoVectorFill(std.dj* vector, CISPPermissions.SP_USERGROUP_INFO* _Ptr, uint _Count, CISPPermissions.SP_USERGROUP_INFO* _Val)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		UninitializedFillUserGroupInfos(_Ptr, _Count, _Val, (std.dl*)vector, tag);
		return (CISPPermissions.SP_USERGROUP_INFO*)((int)(_Count * 12u) + (nint)_Ptr);
	}

	/// <summary>
	/// Destroys the records in [_First, _Last) without releasing the block.
	/// </summary>
	public unsafe static void UserGroupInfoVectorDestroy(std.dj* vector, CISPPermissions.SP_USERGROUP_INFO* _First, CISPPermissions.SP_USERGROUP_INFO* _Last)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		DestroyUserGroupInfos(_First, _Last, (std.dl*)vector, tag);
	}

	/// <summary>
	/// Forwards to UninitializedMoveUserGroupInfos and returns its result.
	/// </summary>
	public unsafe static CISPPermissions.SP_USERGROUP_INFO* UserGroupInfoVectorMove(std.dj* vector, CISPPermissions.SP_USERGROUP_INFO* _First, CISPPermissions.SP_USERGROUP_INFO* _Last, CISPPermissions.SP_USERGROUP_INFO* _Ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return UninitializedMoveUserGroupInfos(_First, _Last, _Ptr, (std.dl*)vector, tag);
	}

	/// <summary>
	/// Each 12-byte record gets the int at offset 0 copied directly and the fields at offsets 4 and
	/// 8 through StringAssign, all taken from _Val.
	/// </summary>
	public unsafe static void FillUserGroupInfos(CISPPermissions.SP_USERGROUP_INFO* _First, CISPPermissions.SP_USERGROUP_INFO* _Last, CISPPermissions.SP_USERGROUP_INFO* _Val)
	{
		if (_First != _Last)
		{
			CISPPermissions.SP_USERGROUP_INFO* thirdField;
			CISPPermissions.SP_USERGROUP_INFO* secondField = (CISPPermissions.SP_USERGROUP_INFO*)((nint)_Val + 4);
			thirdField = (CISPPermissions.SP_USERGROUP_INFO*)((nint)_Val + 8);
			do
			{
				*(int*)_First = *(int*)_Val;
				StringAssign((ATL.e*)((nint)_First + 4), (ATL.e*)secondField);
				StringAssign((ATL.e*)((nint)_First + 8), (ATL.e*)thirdField);
				_First = (CISPPermissions.SP_USERGROUP_INFO*)((nint)_First + 12);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Calls UserGroupInfoDestruct on each 12-byte record until _First equals _Last.
	/// </summary>
	public unsafe static void DestroyUserGroupInfos(CISPPermissions.SP_USERGROUP_INFO* _First, CISPPermissions.SP_USERGROUP_INFO* _Last, std.dl* _Al, std._Nonscalar_ptr_iterator_tag iteratorTag)
	{
		if (_First != _Last)
		{
			do
			{
				UserGroupInfoDestruct(_First);
				_First = (CISPPermissions.SP_USERGROUP_INFO*)((nint)_First + 12);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Backward copy of 12-byte records: int at offset 0, the other two fields by StringAssign.
	/// Returns the new destination start.
	/// </summary>
	public unsafe static CISPPermissions.SP_USERGROUP_INFO* CopyUserGroupInfosBackward(CISPPermissions.SP_USERGROUP_INFO* _First, CISPPermissions.SP_USERGROUP_INFO* _Last, CISPPermissions.SP_USERGROUP_INFO* _Dest, std._Nonscalar_ptr_iterator_tag iteratorTag)
	{
		if (_First != _Last)
		{
			do
			{
				_Last = (CISPPermissions.SP_USERGROUP_INFO*)((nint)_Last - 12);
				_Dest = (CISPPermissions.SP_USERGROUP_INFO*)((nint)_Dest - 12);
				*(int*)_Dest = *(int*)_Last;
				StringAssign((ATL.e*)((nint)_Dest + 4), (ATL.e*)((nint)_Last + 4));
				StringAssign((ATL.e*)((nint)_Dest + 8), (ATL.e*)((nint)_Last + 8));
			}
			while (_Last != _First);
		}
		return _Dest;
	}

	/// <summary>
	/// Constructs url from the offset-4 field of userGroup and returns url.
	/// </summary>
	public unsafe static ATL.e* GetUserGroupUrl(CSPUserGroup* userGroup, ATL.e* url)
	{
		StringConstruct(url, (ATL.e*)((nint)userGroup + 4));
		return url;
	}

	/// <summary>
	/// Same credential choice as SetListsCredentials, applied to the GCHandle stored at offset 8 of
	/// userGroup.
	/// </summary>
	public unsafe static void SetUserGroupCredentials(CSPUserGroup* userGroup, int bWindowsLogin, ATL.e* strName, ATL.e* strPwd, ATL.e* strDmn)
	{
		nint proxyPointer, windowsProxyPointer;
		System.Runtime.InteropServices.GCHandle proxyHandle;
		if (bWindowsLogin != 0)
		{
			windowsProxyPointer = new System.IntPtr(*(int*)((nint)userGroup + 8));
			System.Runtime.InteropServices.GCHandle windowsProxyHandle = (System.Runtime.InteropServices.GCHandle)windowsProxyPointer;
			((System.Web.Services.Protocols.WebClientProtocol)windowsProxyHandle.Target).Credentials = System.Net.CredentialCache.DefaultCredentials;
		}
		else
		{
			proxyPointer = new System.IntPtr(*(int*)((nint)userGroup + 8));
			proxyHandle = (System.Runtime.InteropServices.GCHandle)proxyPointer;
			((System.Web.Services.Protocols.WebClientProtocol)proxyHandle.Target).Credentials = new System.Net.NetworkCredential(new string((char*)GetStringChars((ATL.at*)strName)), new string((char*)GetStringChars((ATL.at*)strPwd)), new string((char*)GetStringChars((ATL.at*)strDmn)));
		}
	}

	/// <summary>
	/// Allocates 12 bytes and builds them with UserGroupConstruct. The block is passed to delete
	/// only if construction throws.
	/// </summary>
	public unsafe static CISPUserGroup* CreateUserGroup()
	{
		CSPUserGroup* memory = (CSPUserGroup*)@new(12u);
		bool constructed = false;
		CSPUserGroup* userGroup;
		try
		{
			if (memory != null)
			{
				userGroup = UserGroupConstruct(memory);
			}
			else
			{
				userGroup = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		return (CISPUserGroup*)userGroup;
	}

	/// <summary>
	/// Null is a no-op. Otherwise it runs the offset-4 teardown, then delete.
	/// </summary>
	public unsafe static void ReleaseUserGroup(CISPUserGroup* userGroup)
	{
		if (userGroup != null)
		{
			UserGroupInterfaceDestruct(userGroup);
			delete((void*)userGroup);
		}
	}

	/// <summary>
	/// Frees the handle in the slot and zeroes the slot.
	/// </summary>
	public unsafe static void FreeUserGroupHandle(dp* handle)
	{
		System.Runtime.InteropServices.GCHandle gcHandle;
		nint pointer;
		pointer = new System.IntPtr(*(int*)handle);
		gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
		gcHandle.Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Casts the handle target to UserGroupService.UserGroup without freeing it.
	/// </summary>
	public unsafe static UserGroupService.UserGroup GetUserGroupProxy(dp* handle)
	{
		nint pointer;
		pointer = new System.IntPtr(*(int*)handle);
		System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
		return (UserGroupService.UserGroup)gcHandle.Target;
	}

	/// <summary>
	/// Empties a vector of 4-byte elements: each one in the used range goes through StringDestruct,
	/// the block goes to delete, and offsets 4, 8 and 12 are zeroed.
	/// </summary>
	public unsafe static void StringVectorTidy(std.dn* vector)
	{
		ATL.e* first = (ATL.e*)(*(int*)((nint)vector + 4));
		if (first != null)
		{
			std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
			DestroyStrings(first, (ATL.e*)(*(int*)((nint)vector + 8)), (std.dq*)vector, tag);
			delete((void*)first);
		}
		*(int*)((nint)vector + 4) = 0;
		*(int*)((nint)vector + 8) = 0;
		*(int*)((nint)vector + 12) = 0;
	}

	/// <summary>
	/// Elements are 4 bytes, so a shift by 2 divides the span: start 0x1000 and end 0x1014 give 20
	/// &gt;&gt; 2 = 5. A null start returns 0.
	/// </summary>
	public unsafe static uint StringVectorSize(std.dn* vector)
	{
		uint first = (uint)(*(int*)((nint)vector + 4));
		int count;
		if (first == 0u)
		{
			count = 0;
		}
		else
		{
			count = *(int*)((nint)vector + 8) - (int)first >> 2;
		}
		return (uint)count;
	}

	/// <summary>
	/// Fills _Count elements and returns _Ptr plus _Count * 4 bytes.
	/// </summary>
	public unsafe static ATL.e* StringVectorFill(std.dn* vector, ATL.e* _Ptr, uint _Count, ATL.e* _Val)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		UninitializedFillStrings(_Ptr, _Count, _Val, (std.dq*)vector, tag);
		return (ATL.e*)((int)(_Count * 4u) + (nint)_Ptr);
	}

	/// <summary>
	/// Destroys the elements in [_First, _Last) through DestroyStrings without releasing the block.
	/// </summary>
	public unsafe static void StringVectorDestroy(std.dn* vector, ATL.e* _First, ATL.e* _Last)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		DestroyStrings(_First, _Last, (std.dq*)vector, tag);
	}

	/// <summary>
	/// Forwards to UninitializedMoveStrings and returns its result.
	/// </summary>
	public unsafe static ATL.e* StringVectorMove(std.dn* vector, ATL.e* _First, ATL.e* _Last, ATL.e* _Ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return UninitializedMoveStrings(_First, _Last, _Ptr, (std.dq*)vector, tag);
	}

	/// <summary>
	/// Calls StringDestruct on each 4-byte element until _First equals _Last; the span must be a
	/// multiple of 4.
	/// </summary>
	public unsafe static void DestroyStrings(ATL.e* _First, ATL.e* _Last, std.dq* _Al, std._Nonscalar_ptr_iterator_tag iteratorTag)
	{
		if (_First != _Last)
		{
			do
			{
				StringDestruct(_First);
				_First = (ATL.e*)((nint)_First + 4);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Backward copy of 4-byte elements with StringAssign, so an overlapping destination further
	/// along stays correct. Returns the new start: three elements ending at 0x500C return 0x5000.
	/// </summary>
	public unsafe static ATL.e* CopyStringsBackward(ATL.e* _First, ATL.e* _Last, ATL.e* _Dest, std._Nonscalar_ptr_iterator_tag iteratorTag)
	{
		if (_First != _Last)
		{
			do
			{
				_Last = (ATL.e*)((nint)_Last - 4);
				_Dest = (ATL.e*)((nint)_Dest - 4);
				StringAssign(_Dest, _Last);
			}
			while (_Last != _First);
		}
		return _Dest;
	}
}
