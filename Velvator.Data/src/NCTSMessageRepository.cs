/*
 * Wraps one Entity Framework context for NCTS message records, letting callers create, query,
 * delete and save them. Each repository owns its own context, so entities returned by its lookups
 * stay tracked there and later Save or delete calls act on them. Most lookups eager-load
 * participants and message data. Lookups keyed by declaration, arrival or request return the
 * newest match by highest MessageID. New messages are only queued until Save commits them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Velvator.Model;

namespace Velvator.Data
{

    public class NCTSMessageRepository : IDisposable
    {
      /// <summary>
      /// Created with the repository and shared by every method, so all returned and created
      /// entities belong to this one change tracker until Dispose.
      /// </summary>
      NCTSMessageContext _context = new NCTSMessageContext();

      // model
      public NCTSMessage CreateNCTSMessage()
      {
          NCTSMessage newModel = new NCTSMessage();
          // Only attaches the new message; nothing reaches the database until Save, which also
          // stamps its StatusDT because its MessageID is still 0.
          _context.NCTSMessages.Add(newModel);
          return newModel;
      }

      // getters
      public IQueryable<NCTSMessage> All
      {
          get { return _context.NCTSMessages; }
      }

      public IQueryable<NCTSMessage> AllIncluding(params System.Linq.Expressions.Expression<Func<NCTSMessage, object>>[] includedProperties)
      {
          // Each expression adds one Include, so with no arguments the plain set is returned; the
          // query runs only when the caller enumerates it.
          IQueryable<NCTSMessage> query = _context.NCTSMessages;
          foreach (var includedProperty in includedProperties) {
              query = query.Include(includedProperty);
          }
          return query;
      }

      public NCTSMessage GetMessageFull(int id)
      {
          // Yields null when no message has this ID.
          return _context.NCTSMessages.Include(m => m.MessageParticipants).Include(m => m.NCTSMessageData).FirstOrDefault(m => m.MessageID == id);
      }

      public NCTSMessage GetMessageForMessageIdentifier(string messagerIdentifier, string messageType, string operationType)
      {
          // Guid.Parse throws on a null or malformed string before any database query runs.
          Guid guid = Guid.Parse(messagerIdentifier);
          return _context.NCTSMessages.Include(m => m.MessageParticipants).Include(m => m.NCTSMessageData).FirstOrDefault(m =>
             m.MessageIdentifier == guid &&
             m.MessageType == messageType &&
             m.OperationType == operationType
             );
      }

      public NCTSMessage GetMessageForMessageUniqueID(string uid)
      {
          Guid guid = Guid.Parse(uid);
          return _context.NCTSMessages.Include(m => m.MessageParticipants).Include(m => m.NCTSMessageData).FirstOrDefault(m => m.UniqueID == guid);
      }

      public bool CheckMessageForMessageUniqueID(string uid)
      {
          Guid guid = Guid.Parse(uid);
          return _context.NCTSMessages.Any(m => m.UniqueID == guid);
      }

      public NCTSMessage GetMessageForDeclaration(int did, string messageType, string operationType)
      {
          // Descending MessageID order makes FirstOrDefault pick the latest record when a
          // declaration has several of the same type and operation, e.g. IDs 12 and 30 give 30.
          return
              _context.NCTSMessages.Include(m => m.MessageParticipants).Include(m => m.NCTSMessageData).OrderByDescending(m => m.MessageID).FirstOrDefault(m =>
                  m.DID == did &&
                  m.MessageType == messageType &&
                  m.OperationType == operationType
              );
      }

      public NCTSMessage GetMessageForDeclarationArrival(int daid, string messageType, string operationType)
      {
          return _context.NCTSMessages.Include(m => m.MessageParticipants).Include(m => m.NCTSMessageData).OrderByDescending(m => m.MessageID).FirstOrDefault(m =>
              m.DAID == daid &&
              m.MessageType == messageType &&
              m.OperationType == operationType
            );
      }

      public NCTSMessage GetMessageForACRequest(string requestid, string messageType, string operationType)
      {
          return _context.NCTSMessages.Include(m => m.MessageParticipants).Include(m => m.NCTSMessageData).OrderByDescending(m => m.MessageID).FirstOrDefault(m =>
              m.ACRequestID == requestid &&
              m.MessageType == messageType &&
              m.OperationType == operationType
            );
      }

      public NCTSMessage GetMessageForGQueryRequest(string requestid, string messageType, string operationType)
      {
          return _context.NCTSMessages.Include(m => m.MessageParticipants).Include(m => m.NCTSMessageData).OrderByDescending(m => m.MessageID).FirstOrDefault(m =>
              m.GQRequestID == requestid &&
              m.MessageType == messageType &&
              m.OperationType == operationType
            );
      }

      public int GetMessageStatusForGQueryRequest(string requestid)
      {
          // Returns -1 when no message carries the request ID, which also keeps the FirstOrDefault
          // below from yielding null.
          if ( !_context.NCTSMessages.Any(m => m.GQRequestID == requestid) ) return -1;

          // Takes the status of the newest message for the request, costing a second query after
          // the Any check.
          return _context.NCTSMessages.Where(m => m.GQRequestID == requestid).OrderByDescending(m => m.MessageID).FirstOrDefault().MessageStatus;
      }

      public NCTSMessageData GetMessageData(int id)
      {
          // Reads the data row alone, without loading its message.
          return _context.NCTSMessageDatas.FirstOrDefault(m => m.MessageID == id);
      }

      public bool CheckMessageForMessageIdentifier(string messagerIdentifier, string messageType)
      {
          Guid guid = Guid.Parse(messagerIdentifier);
          // Unlike GetMessageForMessageIdentifier, this match ignores operation type.
          return _context.NCTSMessages.Any(m =>
             m.MessageIdentifier == guid &&
             m.MessageType == messageType
             );
      }

      // delete
      public void Delete(int messageID)
      {
          // Loads the message with its participants and data into the context before removal, and
          // the change is committed at once.
          NCTSMessage message = GetMessageFull(messageID);

          _context.NCTSMessages.Remove(message);
          _context.SaveChanges();
      }

      public void DeleteMessage(NCTSMessage message)
      {
          // Only a message still pending (not sent) may be removed; any other status throws before
          // anything is removed or saved.
          if ( message.MessageStatus != (byte)NCTSMessageStatus.MSG_PENDING )
          {
              throw new Exception("Neispravan status poruke. Brisanje nije moguće.");
          }

          _context.NCTSMessages.Remove(message);



          // SaveChanges commits every pending change in this context, not just this removal.
          _context.SaveChanges();
      }

      // save
      public void Save()
      {
          // Local holds all messages the context tracks, including those added by
          // CreateNCTSMessage; a MessageID of 0 is taken to mean not yet inserted, and those get
          // the current local time.
          foreach ( NCTSMessage msg in _context.NCTSMessages.Local )
          {
              if ( msg.MessageID == 0 )
              {
                  msg.StatusDT = DateTime.Now;
              }
          }

          _context.SaveChanges();
      }

      // dispose
      public void Dispose()
      {
          // Releases the shared context, after which no other repository method can run.
          _context.Dispose();
      }



    }
}
