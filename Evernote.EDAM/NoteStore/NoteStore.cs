namespace Evernote.EDAM.NoteStore {
  public partial class NoteStore {
    public partial class Client : NoteStore.Iface {

      /// <summary>
      /// Writes one complete createSearch call: message header, argument struct, message end, then
      /// a flush. Nothing is read back here, so recv_createSearch must be the next read on iprot_
      /// for this call.
      /// </summary>
      public void send_createSearch(string authenticationToken, Evernote.EDAM.Type.SavedSearch search) {
        // The method name string must match the name the server dispatches on. seqid_ is sent as
        // is; no line shown here changes it.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("createSearch", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.createSearch_args args = new NoteStore.createSearch_args();
        args.AuthenticationToken = authenticationToken;
        args.Search = search;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Flushing is what sends a buffered request. Without it, the following recv call could
        // block waiting for a reply to a request that was never sent.
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads the reply to the last createSearch sent. The sequence id in msg is never compared,
      /// so replies are matched to requests only by order. Each send must be followed by its own
      /// recv before the next send on the same protocol pair.
      /// </summary>
      public Evernote.EDAM.Type.SavedSearch recv_createSearch() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // A protocol-level failure comes as an Exception message instead of a result struct. It is
        // read and thrown as a TApplicationException instead of a user or system error.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          // The message end is consumed before throwing, so the input stream sits at the start of
          // the next message and the client stays usable after the failure.
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.createSearch_result();
        result.Read(iprot_);
        // The message end is consumed before any result or error is acted on, for the same reason
        // as in the exception branch.
        iprot_.ReadMessageEnd();
        // success is checked first. Only when it is unset are the error fields tried, in the order
        // they appear below.
        if (result.__isset.success) {
          return result.Success;
        }
        // createSearch_result is checked for only the user and system errors; no not-found check
        // is made for this call.
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        // Reached when the reply set neither success nor any error field this method checks. It is
        // reported as MissingResult instead of returning a default value.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "createSearch failed: unknown result");
      }

      /// <summary>
      ///  Update previously saved search.
      /// 
      ///  <p>
      ///  This is used to make changes to saved searches created by the {@link
      ///  #createSearch}.  <b>Important</b>: The caller must pass the current {@link
      ///  SavedSearch#guid} with the request, to specify which saved search is being modified.
      ///  </p>
      /// 
      ///  @param authenticationToken
      ///    Must be a valid authentication token that grants read
      ///    and update access to these saved searches.
      ///  @param search
      ///    Provides the new values for the saved search.  The object
      ///    must include a valid {@link SavedSearch#guid}.
      /// </summary>
      public int updateSearch(string authenticationToken, Evernote.EDAM.Type.SavedSearch search)
      {
        // Blocking call: the request is sent and its reply read before returning. Two threads
        // sharing this client would mix up each other's replies.
        send_updateSearch(authenticationToken, search);
        return recv_updateSearch();
      }

      /// <summary>
      /// search must carry the guid of an existing saved search; the server uses it to choose which
      /// search to change.
      /// </summary>
      public void send_updateSearch(string authenticationToken, Evernote.EDAM.Type.SavedSearch search) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("updateSearch", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.updateSearch_args args = new NoteStore.updateSearch_args();
        args.AuthenticationToken = authenticationToken;
        args.Search = search;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Besides the user and system errors, a not-found error is checked last. An unknown guid can
      /// therefore surface as NotFoundException, unless the server reports a user error instead.
      /// </summary>
      public int recv_updateSearch() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.updateSearch_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        // The method name in the message helps tell which call lost its result when several calls
        // share a log.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "updateSearch failed: unknown result");
      }

      /// <summary>
      ///  Permanently removes a previously saved search
      /// 
      ///  @return
      ///    The Update Sequence Number of the change within the
      ///    account.
      /// </summary>
      public int expungeSearch(string authenticationToken, string guid)
      {
        // Expunging removes the saved search permanently. The returned int is the account's Update
        // Sequence Number for this change.
        send_expungeSearch(authenticationToken, guid);
        return recv_expungeSearch();
      }

      public void send_expungeSearch(string authenticationToken, string guid) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("expungeSearch", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.expungeSearch_args args = new NoteStore.expungeSearch_args();
        args.AuthenticationToken = authenticationToken;
        args.Guid = guid;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Error fields are checked in the order user, system, not-found. If a reply set more than
      /// one, only the first in that order is thrown.
      /// </summary>
      public int recv_expungeSearch() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.expungeSearch_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "expungeSearch failed: unknown result");
      }

      /// <summary>
      ///      Asks the NoteStore to find a set of notes that match the given
      /// criteria, with any returned notes having the requested
      /// information.  This is the primary NoteStore API call for finding
      /// notes and getting information about them.
      /// </summary>
      ///<param name="authenticationToken">This must be a valid EDAM authentication token</param>
      ///<param name="filter">contains EDAM note search grammar, notebook, tag, date and attribute filters, etc.</param>
      ///<param name="offset">The numeric index of the first note to return within the ordered results.  Numbering is zero-based, so offset=0 will include the most relevant result for the filter.  Use offset=0 to begin the note list from the start.</param>
      ///<param name="maxNotes">The maximum number of notes to return in this query.  The service will return fewer notes if there aren't enough visible notes from this offset in the list.</param>
      public NoteList findNotes(string authenticationToken, NoteFilter filter, int offset, int maxNotes)
      {
        // offset is zero-based and maxNotes is an upper bound. For example, offset=50 and
        // maxNotes=50 asks for positions 50 through 99. Fewer notes come back when fewer than 100
        // match.
        send_findNotes(authenticationToken, filter, offset, maxNotes);
        return recv_findNotes();
      }

      /// <summary>
      /// offset and maxNotes are sent unchanged. Any range checking on them happens on the server,
      /// not here.
      /// </summary>
      public void send_findNotes(string authenticationToken, NoteFilter filter, int offset, int maxNotes) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("findNotes", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.findNotes_args args = new NoteStore.findNotes_args();
        args.AuthenticationToken = authenticationToken;
        args.Filter = filter;
        args.Offset = offset;
        args.MaxNotes = maxNotes;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// The NoteList returned is whatever the server sent for this page. Paging onward means
      /// calling findNotes again with a larger offset.
      /// </summary>
      public NoteList recv_findNotes() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.findNotes_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "findNotes failed: unknown result");
      }

      /// <summary>
      ///      Return the position of the note in the list of notes found by the
      /// given filter.
      /// </summary>
      public int findNoteOffset(string authenticationToken, NoteFilter filter, string guid)
      {
        // The returned position uses the same ordering as findNotes with the same filter. A
        // findNotes call with that offset would start at this note, as long as the notes have not
        // changed in between.
        send_findNoteOffset(authenticationToken, filter, guid);
        return recv_findNoteOffset();
      }

      /// <summary>
      /// filter should match the one used for the listing the offset will be applied to; a
      /// different filter gives a position in a different list.
      /// </summary>
      public void send_findNoteOffset(string authenticationToken, NoteFilter filter, string guid) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("findNoteOffset", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.findNoteOffset_args args = new NoteStore.findNoteOffset_args();
        args.AuthenticationToken = authenticationToken;
        args.Filter = filter;
        args.Guid = guid;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public int recv_findNoteOffset() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.findNoteOffset_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "findNoteOffset failed: unknown result");
      }

      /// <summary>
      ///      This function is used to perform searches and retrieve metadata
      /// in response.  This is intended to be used when getting the note
      /// contents is not necessary, as the NotesMetadata structure
      /// contains limited data in its representation of the Note type.
      /// </summary>
      public NotesMetadataList findNotesMetadata(string authenticationToken, NoteFilter filter, int offset, int maxNotes, NotesMetadataResultSpec resultSpec)
      {
        // Same paging rules as findNotes: zero-based offset, maxNotes as an upper bound.
        // resultSpec chooses which metadata fields the server fills in.
        send_findNotesMetadata(authenticationToken, filter, offset, maxNotes, resultSpec);
        return recv_findNotesMetadata();
      }

      /// <summary>
      /// resultSpec is passed through as given. The client does not fill in fields the caller left
      /// unset.
      /// </summary>
      public void send_findNotesMetadata(string authenticationToken, NoteFilter filter, int offset, int maxNotes, NotesMetadataResultSpec resultSpec) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("findNotesMetadata", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.findNotesMetadata_args args = new NoteStore.findNotesMetadata_args();
        args.AuthenticationToken = authenticationToken;
        args.Filter = filter;
        args.Offset = offset;
        args.MaxNotes = maxNotes;
        args.ResultSpec = resultSpec;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public NotesMetadataList recv_findNotesMetadata() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.findNotesMetadata_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "findNotesMetadata failed: unknown result");
      }

      /// <summary>
      ///      This function is used to retrieve the number of notes that
      /// match the given filter, grouped into collections.
      /// </summary>
      public NoteCollectionCounts findNoteCounts(string authenticationToken, NoteFilter filter, bool withTrash)
      {
        // withTrash chooses whether counts are taken over deleted notes in the trash instead of
        // active ones.
        send_findNoteCounts(authenticationToken, filter, withTrash);
        return recv_findNoteCounts();
      }

      public void send_findNoteCounts(string authenticationToken, NoteFilter filter, bool withTrash) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("findNoteCounts", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.findNoteCounts_args args = new NoteStore.findNoteCounts_args();
        args.AuthenticationToken = authenticationToken;
        args.Filter = filter;
        args.WithTrash = withTrash;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public NoteCollectionCounts recv_findNoteCounts() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.findNoteCounts_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "findNoteCounts failed: unknown result");
      }

      /// <summary>
      /// Returns the current state of the note in the service with the
      /// given GUID.
      /// </summary>
      ///<param name="authenticationToken">This must be a valid EDAM authentication token</param>
      ///<param name="guid">GUID of the note to be returned</param>
      ///<param name="withContent">If true, note's content will be present, otherwise the note will only contain the note meta-data.</param>
      ///<param name="withResourcesData">Include any binary resource data content in the response.</param>
      ///<param name="withResourcesRecognition">Include any recognition data files in the response.</param>
      ///<param name="withResourcesAlternateData">Include any alternate binary resource data content in the response (where applicable).</param>
      public Evernote.EDAM.Type.Note getNote(string authenticationToken, string guid, bool withContent, bool withResourcesData, bool withResourcesRecognition, bool withResourcesAlternateData)
      {
        // Each flag adds more data to the reply. With all of them false, only note metadata is
        // returned. Setting withResourcesData can make the reply much larger.
        send_getNote(authenticationToken, guid, withContent, withResourcesData, withResourcesRecognition, withResourcesAlternateData);
        return recv_getNote();
      }

      /// <summary>
      /// The four flags are written in the same order as the parameters; they are separate argument
      /// fields, so each must go to its own field.
      /// </summary>
      public void send_getNote(string authenticationToken, string guid, bool withContent, bool withResourcesData, bool withResourcesRecognition, bool withResourcesAlternateData) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getNote", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.getNote_args args = new NoteStore.getNote_args();
        args.AuthenticationToken = authenticationToken;
        args.Guid = guid;
        args.WithContent = withContent;
        args.WithResourcesData = withResourcesData;
        args.WithResourcesRecognition = withResourcesRecognition;
        args.WithResourcesAlternateData = withResourcesAlternateData;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// The returned Note holds content and resource data only when the matching flags were true
      /// in the send that this reply answers.
      /// </summary>
      public Evernote.EDAM.Type.Note recv_getNote() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.getNote_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getNote failed: unknown result");
      }

      /// <summary>
      /// Returns the XML &lt;en-note&gt; document that stores the content for the
      /// note with the provided GUID.
      /// </summary>
      ///<param name="authenticationToken">This must be a valid EDAM authentication token</param>
      ///<param name="guid">GUID of the note to be fetched</param>
      public string getNoteContent(string authenticationToken, string guid)
      {
        // Returns the note's XML content as one string; no parsing is done on this side.
        send_getNoteContent(authenticationToken, guid);
        return recv_getNoteContent();
      }

      public void send_getNoteContent(string authenticationToken, string guid) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getNoteContent", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.getNoteContent_args args = new NoteStore.getNoteContent_args();
        args.AuthenticationToken = authenticationToken;
        args.Guid = guid;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public string recv_getNoteContent() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.getNoteContent_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getNoteContent failed: unknown result");
      }

      /// <summary>
      /// Asks the NoteStore to extract the text from a particular note.
      /// 
      /// @return
      /// The plaintext version of the indicated note
      /// </summary>
      ///<param name="authenticationToken">This must be a valid EDAM authentication token</param>
      ///<param name="guid">GUID of the note to be fetched</param>
      ///<param name="noteOnly">If true, only the text is extracted from the note content.</param>
      ///<param name="tokenizeForIndexing">If true, extracted text is subjected to tokenization suitable for indexing; if false, text is suitable for human consumption.</param>
      public string getNoteSearchText(string authenticationToken, string guid, bool noteOnly, bool tokenizeForIndexing)
      {
        // noteOnly limits extraction to the note content. tokenizeForIndexing chooses between
        // tokenized output for indexing and readable text.
        send_getNoteSearchText(authenticationToken, guid, noteOnly, tokenizeForIndexing);
        return recv_getNoteSearchText();
      }

      public void send_getNoteSearchText(string authenticationToken, string guid, bool noteOnly, bool tokenizeForIndexing) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getNoteSearchText", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.getNoteSearchText_args args = new NoteStore.getNoteSearchText_args();
        args.AuthenticationToken = authenticationToken;
        args.Guid = guid;
        args.NoteOnly = noteOnly;
        args.TokenizeForIndexing = tokenizeForIndexing;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public string recv_getNoteSearchText() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.getNoteSearchText_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getNoteSearchText failed: unknown result");
      }

      /// <summary>
      /// Asks the NoteStore to extract the text from a particular resource.
      /// </summary>
      ///<param name="authenticationToken">This must be a valid EDAM authentication token</param>
      ///<param name="guid">GUID of the resource to be fetched</param>
      public string getResourceSearchText(string authenticationToken, string guid)
      {
        // guid names a resource, not a note. Passing a note guid can raise NotFoundException.
        send_getResourceSearchText(authenticationToken, guid);
        return recv_getResourceSearchText();
      }

      public void send_getResourceSearchText(string authenticationToken, string guid) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getResourceSearchText", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.getResourceSearchText_args args = new NoteStore.getResourceSearchText_args();
        args.AuthenticationToken = authenticationToken;
        args.Guid = guid;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public string recv_getResourceSearchText() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.getResourceSearchText_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getResourceSearchText failed: unknown result");
      }

      /// <summary>
      /// Asks the NoteStore to extract the tag names from a particular note.
      /// 
      /// @return
      /// A list of all of the tag names for the given note.
      /// </summary>
      ///<param name="authenticationToken">This must be a valid EDAM authentication token</param>
      ///<param name="guid">GUID of the note to be fetched</param>
      public System.Collections.Generic.List<string> getNoteTagNames(string authenticationToken, string guid)
      {
        // Returns tag names as plain strings, not tag objects, so no guids come back with them.
        send_getNoteTagNames(authenticationToken, guid);
        return recv_getNoteTagNames();
      }

      public void send_getNoteTagNames(string authenticationToken, string guid) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getNoteTagNames", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.getNoteTagNames_args args = new NoteStore.getNoteTagNames_args();
        args.AuthenticationToken = authenticationToken;
        args.Guid = guid;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public System.Collections.Generic.List<string> recv_getNoteTagNames() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.getNoteTagNames_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getNoteTagNames failed: unknown result");
      }

      /// <summary>
      /// Submit a new note to be created within the user's account.
      /// </summary>
      ///<param name="authenticationToken">This must be a valid EDAM authentication token.</param>
      ///<param name="note">The new note to be created</param>
      public Evernote.EDAM.Type.Note createNote(string authenticationToken, Evernote.EDAM.Type.Note note)
      {
        // The Note returned is the server's copy of the created note; values the server assigns
        // appear on it, not on the note passed in.
        send_createNote(authenticationToken, note);
        return recv_createNote();
      }

      /// <summary>
      /// note is written as is. The client adds no guid or other fields.
      /// </summary>
      public void send_createNote(string authenticationToken, Evernote.EDAM.Type.Note note) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("createNote", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.createNote_args args = new NoteStore.createNote_args();
        args.AuthenticationToken = authenticationToken;
        args.Note = note;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public Evernote.EDAM.Type.Note recv_createNote() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.createNote_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "createNote failed: unknown result");
      }

      /// <summary>
      /// Submit changes to an existing Note to be reflected within the
      /// service.
      /// </summary>
      public Evernote.EDAM.Type.Note updateNote(string authenticationToken, Evernote.EDAM.Type.Note note)
      {
        // The note passed in must identify an existing note. The returned Note reflects the
        // server's state after the change.
        send_updateNote(authenticationToken, note);
        return recv_updateNote();
      }

      public void send_updateNote(string authenticationToken, Evernote.EDAM.Type.Note note) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("updateNote", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.updateNote_args args = new NoteStore.updateNote_args();
        args.AuthenticationToken = authenticationToken;
        args.Note = note;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public Evernote.EDAM.Type.Note recv_updateNote() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.updateNote_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "updateNote failed: unknown result");
      }

      /// <summary>
      /// This operation will mark the note with the provided GUID as being
      /// deleted but will not expunge it from the account.
      /// 
      /// @return
      /// The Update Sequence Number for this change within the account.
      /// </summary>
      ///<param name="authenticationToken">This must be a valid EDAM authentication token.</param>
      ///<param name="guid">This must be the GUID of an active (not deleted) note, in the same account as the authentication token.</param>
      public int deleteNote(string authenticationToken, string guid)
      {
        // Marks the note as deleted without expunging it, so it can still be found later with a
        // trash-including filter. The int returned is the Update Sequence Number.
        send_deleteNote(authenticationToken, guid);
        return recv_deleteNote();
      }

      public void send_deleteNote(string authenticationToken, string guid) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("deleteNote", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.deleteNote_args args = new NoteStore.deleteNote_args();
        args.AuthenticationToken = authenticationToken;
        args.Guid = guid;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public int recv_deleteNote() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.deleteNote_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "deleteNote failed: unknown result");
      }

      /// <summary>
      /// This operation will permanently delete the note, and all of its
      /// resources and attributes.
      /// 
      /// @return
      /// The Update Sequence Number indicating the updateCount of the account at the time the note was expunged.
      /// </summary>
      ///<param name="authenticationToken">This must be a valid EDAM authentication token.</param>
      ///<param name="guid">This must be the GUID of an active (not deleted) note, in the same account as the authentication token.</param>
      public int expungeNote(string authenticationToken, string guid)
      {
        // Removes the note and all its resources for good; no client-side step can undo this.
        send_expungeNote(authenticationToken, guid);
        return recv_expungeNote();
      }

      public void send_expungeNote(string authenticationToken, string guid) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("expungeNote", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.expungeNote_args args = new NoteStore.expungeNote_args();
        args.AuthenticationToken = authenticationToken;
        args.Guid = guid;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public int recv_expungeNote() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.expungeNote_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "expungeNote failed: unknown result");
      }

      /// <summary>
      /// This operation will permanently expunge all of the Notes listed
      /// in the "noteGuids" parameter.
      /// 
      /// @return
      /// The Update Sequence Number of this change within the account.
      /// </summary>
      ///<param name="authenticationToken">This must be a valid EDAM authentication token.</param>
      ///<param name="noteGuids">The GUIDs for all of the notes to be expunged.</param>
      public int expungeNotes(string authenticationToken, System.Collections.Generic.List<string> noteGuids)
      {
        // One request covers the whole list and one Update Sequence Number comes back for the
        // whole change.
        send_expungeNotes(authenticationToken, noteGuids);
        return recv_expungeNotes();
      }

      /// <summary>
      /// noteGuids is written as a list field. An empty list still sends a full request, and the
      /// server decides what an empty list means.
      /// </summary>
      public void send_expungeNotes(string authenticationToken, System.Collections.Generic.List<string> noteGuids) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("expungeNotes", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.expungeNotes_args args = new NoteStore.expungeNotes_args();
        args.AuthenticationToken = authenticationToken;
        args.NoteGuids = noteGuids;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public int recv_expungeNotes() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.expungeNotes_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "expungeNotes failed: unknown result");
      }

      /// <summary>
      /// This operation permanently expunges all of the notes in the current user's account
      /// that are marked as inactive (i.e. in the trash).  
      /// 
      /// @return The Update Sequence Number of this change within the account.
      /// </summary>
      ///<param name="authenticationToken">This must be a valid EDAM authentication token.</param>
      public int expungeInactiveNotes(string authenticationToken)
      {
        // Takes no guid: every note in the trash of the token's account is expunged in one call.
        send_expungeInactiveNotes(authenticationToken);
        return recv_expungeInactiveNotes();
      }

      public void send_expungeInactiveNotes(string authenticationToken) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("expungeInactiveNotes", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.expungeInactiveNotes_args args = new NoteStore.expungeInactiveNotes_args();
        args.AuthenticationToken = authenticationToken;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// This reply is checked for only the user and system errors; there is no not-found check,
      /// since no guid is passed.
      /// </summary>
      public int recv_expungeInactiveNotes() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.expungeInactiveNotes_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "expungeInactiveNotes failed: unknown result");
      }

      /// <summary>
      /// This function will copy a note with a given GUID into a specific notebook by GUID
      /// </summary>
      /// <param name="authenticationToken">EDAM authentication token of the owner of both the note and the notebook, with copy permission for this note and add permission for the destination notebook</param>
      /// <param name="noteGuid">This must be the GUID of an active (not deleted) note, in the same account as the authentication token.</param>
      /// <param name="toNotebookGuid">This must be a notebookGuid for a notebook owned by the user associated with the authentication token</param>
      public Evernote.EDAM.Type.Note copyNote(string authenticationToken, string noteGuid, string toNotebookGuid)
      {
        // Produces a new note in the target notebook and returns it. The source note is not
        // changed by this call.
        send_copyNote(authenticationToken, noteGuid, toNotebookGuid);
        return recv_copyNote();
      }

      /// <summary>
      /// noteGuid and toNotebookGuid are separate fields. Swapping them would ask for a notebook
      /// guid as the note to copy.
      /// </summary>
      public void send_copyNote(string authenticationToken, string noteGuid, string toNotebookGuid) {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("copyNote", Thrift.Protocol.TMessageType.Call, seqid_));
        NoteStore.copyNote_args args = new NoteStore.copyNote_args();
        args.AuthenticationToken = authenticationToken;
        args.NoteGuid = noteGuid;
        args.ToNotebookGuid = toNotebookGuid;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      public Evernote.EDAM.Type.Note recv_copyNote() {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          var x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new NoteStore.copyNote_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.userException)
        {
          throw result.UserException;
        }
        if (result.__isset.systemException)
        {
          throw result.SystemException;
        }
        if (result.__isset.notFoundException)
        {
          throw result.NotFoundException;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "copyNote failed: unknown result");
      }

      /// <summary>
      /// This function will return the information about previous versions of a note, if they
      /// are available.
      /// </summary>
      /// <param name="authenticationToken">EDAM authentication token with access to the note</param>
      /// <param name="noteGuid">This must be the GUID of an active (not deleted) note, in the same account as the authentication token.</param>
      public System.Collections.Generic.List<NoteVersionId> listNoteVersions(string authenticationToken, string noteGuid)
      {
        // Returns version information only; the content of a past version is not part of this
        // list.
        send_listNoteVersions(authenticationToken, noteGuid);
        return recv_listNoteVersions();
      }
    }
  }
}
