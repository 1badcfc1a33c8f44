/*
 * Replaces the full contents of many lookup tables in a SQL Server database through one Entity
 * Framework ObjectContext, and reads two values from its AppSettings table. The constructor builds
 * an entity connection from a plain SQL Server connection string plus embedded model metadata, and
 * every later call shares that one context. Each Update method hands a lambda to InTransaction,
 * which opens the connection, runs the lambda in a transaction, commits only when the lambda
 * returns normally, and then closes the connection. Inside the lambda the table is emptied with
 * raw SQL and the given entities are added and saved. An optional callback receives (total, done)
 * after the delete and after each row. Dispose releases the context.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.EntityClient;
using Velvator.Data;

namespace Velvator.Update
{
    public class UpdateRepository : IDisposable
    {
        /// <summary>
        /// The single context behind every method. It keeps tracking the entities added by earlier
        /// calls for the life of the repository, and its connection is the one InTransaction opens
        /// and closes.
        /// </summary>
        VelvatorCMEntities _context = null;

        /// <summary>
        /// connString is a provider connection string for SQL Server, not an Entity Framework one,
        /// and it is wrapped here with provider and metadata. No connection is opened in the
        /// constructor, so an unreachable server or bad credentials show up only at first use.
        /// </summary>
        public UpdateRepository(string connString)
        {
            // The connection is created empty and gets its connection string afterwards, from the
            // builder below.
            var entityBuilder = new EntityConnection();

            var providerBuilder = new EntityConnectionStringBuilder();
            providerBuilder.Provider = "System.Data.SqlClient";
            providerBuilder.ProviderConnectionString = connString;
            providerBuilder.Metadata = @"res://*/Data.UpdateModel.csdl|res://*/Data.UpdateModel.ssdl|res://*/Data.UpdateModel.msl";

            // ToString yields the full entity connection string, which combines the provider, the
            // store connection string and the metadata paths.
            entityBuilder.ConnectionString = providerBuilder.ToString();
            // The context is bound to this connection object, so opening or closing
            // _context.Connection elsewhere acts on this same connection.
            _context = new VelvatorCMEntities(entityBuilder);
        }

        public string GetCompanyTIN()
        {
            // Reads the first AppSettings row with this fixed parameter ID. If no such row exists,
            // FirstOrDefault returns null and reading ParamValue throws NullReferenceException. If
            // several rows match, the database decides which one comes first, because no order is
            // given.
            return _context.AppSettings.FirstOrDefault(s => s.ParameterID == "CMP003").ParamValue;
        }

        public string GetOUID()
        {
            // Same lookup for a different parameter ID, and it throws the same
            // NullReferenceException when the row is absent.
            return _context.AppSettings.FirstOrDefault(s => s.ParameterID == "OU0001").ParamValue;
        }

        /// <summary>
        /// Pattern shared by every Update method below: the DELETE runs straight against the store
        /// and empties the whole table before any new row is known to be valid. The delete and the
        /// inserts share one transaction, so a failed insert or a null list leaves the table as it
        /// was.
        /// </summary>
        public void UpdateAuthorisationTypeDeparture(List<Velvator.Data.AuthorisationTypeDeparture> codes, Action<int, int> updateCounter)
        {
            // The lambda captures codes and updateCounter and runs synchronously inside
            // InTransaction, before this method returns.
            InTransaction(() =>
            {
                // A T-SQL DELETE without FROM, with the table name written as a literal. The
                // literal is not tied to the entity set name, so renaming the table or the set
                // means updating both.
                _context.ExecuteStoreCommand("DELETE AuthorisationTypeDeparture");
                // This method has queued nothing yet, so this save writes only changes the context
                // still holds from earlier calls, inside the same transaction.
                _context.SaveChanges();

                // The first progress report is (total, 0) and comes after the delete succeeded.
                // With an empty list it is the only call, (0, 0), and the table is left empty. A
                // null list throws here, inside the transaction.
                if (updateCounter != null) updateCounter(codes.Count, 0);

                // i counts the rows already saved and starts at 1, so the report after the first
                // save reads (total, 1). For example, three codes give the calls (3, 0), (3, 1),
                // (3, 2), (3, 3).
                int i = 1; 
                foreach (var code in codes)
                {
                    _context.AuthorisationTypeDepartures.AddObject(code);
                    // Saving after every row makes one round trip per code, which is slow for long
                    // lists; a failure rolls back the delete and every row saved before it. A
                    // duplicate key in the list fails at that row's save.
                    _context.SaveChanges();
                
                    // Progress is reported after the row is saved, so done never runs ahead of
                    // what the transaction holds. An exception thrown by the callback stops the
                    // loop and rolls everything back.
                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Runs the same sequence as the method above for AuthorisationTypeDestination.
        /// updateCounter is checked for null at each report, so passing null only skips progress.
        /// </summary>
        public void UpdateAuthorisationTypeDestination(List<Velvator.Data.AuthorisationTypeDestination> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE AuthorisationTypeDestination");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.AuthorisationTypeDestinations.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// The DELETE names AdditionalInformation while rows go through the AdditionalInformations
        /// set. The SQL string is sent exactly as written and does not follow the model's names.
        /// </summary>
        public void UpdateAdditionalInformation(List<Velvator.Data.AdditionalInformation> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE AdditionalInformation");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.AdditionalInformations.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// With n codes the callback runs n + 1 times, from (n, 0) to (n, n). The last call comes
        /// after the final row is saved but before the commit.
        /// </summary>
        public void UpdateAdditionalReference(List<Velvator.Data.AdditionalReference> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE AdditionalReference");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.AdditionalReferences.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Rows are inserted in list order, because each code is saved before the next one is added
        /// to the context.
        /// </summary>
        public void UpdateCmmdCode(List<Velvator.Data.CmmdCode> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE CmmdCode");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.CmmdCodes.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// A row the database rejects throws at its own SaveChanges. The loop stops there, later
        /// codes are never added, and the exception reaches the caller after the rollback.
        /// </summary>
        public void UpdateCodeList(List<Velvator.Data.CodeList> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE CodeList");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.CodeLists.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// The DELETE names CommTransitCountry while inserts go to the CommTransitCountries set.
        /// Both names must refer to the same table for the replace to hold.
        /// </summary>
        public void UpdateCommTransitCountry(List<Velvator.Data.CommTransitCountry> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE CommTransitCountry");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.CommTransitCountries.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// The callback runs while the transaction is still open, so slow work inside it keeps the
        /// transaction open longer.
        /// </summary>
        public void UpdateCommTransitNonEU(List<Velvator.Data.CommTransitNonEU> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE CommTransitNonEU");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.CommTransitNonEUs.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// The total passed to the callback is read from codes.Count at each report. A callback
        /// that changes the list makes the next foreach step throw InvalidOperationException.
        /// </summary>
        public void UpdateCountry(List<Velvator.Data.Country> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE Country");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.Countries.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// The caller's own Currency objects are added to the context, so after the call those same
        /// instances are tracked by this repository's context.
        /// </summary>
        public void UpdateCurrency(List<Velvator.Data.Currency> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE Currency");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.Currencies.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// After each SaveChanges, any store-generated values on the saved CustomsOffice object are
        /// written back to it before the next row is added.
        /// </summary>
        public void UpdateCustomsOffice(List<Velvator.Data.CustomsOffice> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE CustomsOffice");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.CustomsOffices.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// No check of the entities is made here. Each one meets only the model's and the
        /// database's constraints at its own save.
        /// </summary>
        public void UpdateDeclarationType(List<Velvator.Data.DeclarationType> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE DeclarationType");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.DeclarationTypes.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Calling another Update method from inside updateCounter fails, because InTransaction
        /// would try to open a connection that is already open.
        /// </summary>
        public void UpdateDeclarationTypeAdditional(List<Velvator.Data.DeclarationTypeAdditional> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE DeclarationTypeAdditional");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.DeclarationTypeAdditionals.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Returns only after the commit and the connection close, so once it returns the new rows
        /// are visible to other connections.
        /// </summary>
        public void UpdateDeclarationTypeItemLevel(List<Velvator.Data.DeclarationTypeItemLevel> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE DeclarationTypeItemLevel");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.DeclarationTypeItemLevels.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        public void UpdateDocField(List<Velvator.Data.DocField> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                // DocFields is plural here while the entity type is DocField. The table name that
                // reaches SQL Server is this literal, not the entity name.
                _context.ExecuteStoreCommand("DELETE DocFields");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.DocFields.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Same per-row replace for DocManual. Here the table name in the DELETE matches the entity
        /// type name.
        /// </summary>
        public void UpdateDocManual(List<Velvator.Data.DocManual> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE DocManual");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.DocManuals.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        public void UpdateDocRule(List<Velvator.Data.DocRule> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                // As with DocFields, the literal table name DocRules is plural and differs from
                // the entity type DocRule.
                _context.ExecuteStoreCommand("DELETE DocRules");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.DocRules.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for DocType. If the delete itself fails, no callback is made and nothing
        /// is inserted.
        /// </summary>
        public void UpdateDocType(List<Velvator.Data.DocType> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE DocType");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.DocTypes.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for FuncErrorCode. Each save sends only the newly added row, because
        /// earlier rows are already in the Unchanged state in the context.
        /// </summary>
        public void UpdateFuncErrorCode(List<Velvator.Data.FuncErrorCode> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE FuncErrorCode");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.FuncErrorCodes.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for GuaranteeType. Progress values are absolute counts, not percentages,
        /// so a caller computing a ratio must handle the (0, 0) call for an empty list.
        /// </summary>
        public void UpdateGuaranteeType(List<Velvator.Data.GuaranteeType> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE GuaranteeType");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.GuaranteeTypes.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for IncidentCode. The callback is never told about a failure, so the
        /// last (total, i) it received names the last row saved before the rollback.
        /// </summary>
        public void UpdateIncidentCode(List<Velvator.Data.IncidentCode> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE IncidentCode");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.IncidentCodes.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for IncidentIdentification. The method keeps no state of its own between
        /// calls beyond what the shared context tracks.
        /// </summary>
        public void UpdateIncidentIdentification(List<Velvator.Data.IncidentIdentification> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE IncidentIdentification");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.IncidentIdentifications.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for Language. The literal table name is the entity type name, Language,
        /// while the set is Languages.
        /// </summary>
        public void UpdateLanguage(List<Velvator.Data.Language> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE Language");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.Languages.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for LocationType. Nothing here reads the table, so existing rows are
        /// never compared with the list; they are only replaced.
        /// </summary>
        public void UpdateLocationType(List<Velvator.Data.LocationType> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE LocationType");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.LocationTypes.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// The DELETE names MeansOfTransport while inserts go through MeansOfTransports. Both names
        /// must refer to one table.
        /// </summary>
        public void UpdateMeansOfTransport(List<Velvator.Data.MeansOfTransport> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE MeansOfTransport");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.MeansOfTransports.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for MeasurementUnit. A null element in the list makes AddObject throw
        /// ArgumentNullException, which rolls the whole replace back.
        /// </summary>
        public void UpdateMeasurementUnit(List<Velvator.Data.MeasurementUnit> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE MeasurementUnit");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.MeasurementUnits.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for MethodOfPayment, whose set is named MethodOfPayments. total and done
        /// are ints taken directly from List.Count and the loop counter.
        /// </summary>
        public void UpdateMethodOfPayment(List<Velvator.Data.MethodOfPayment> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE MethodOfPayment");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.MethodOfPayments.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for NotificationType. The first report, (total, 0), confirms that the
        /// delete ran, not that any row was written.
        /// </summary>
        public void UpdateNotificationType(List<Velvator.Data.NotificationType> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE NotificationType");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.NotificationTypes.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for PackageCode. It makes one database call for the delete, one save
        /// with nothing of its own queued, and then one save per code.
        /// </summary>
        public void UpdatePackageCode(List<Velvator.Data.PackageCode> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE PackageCode");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.PackageCodes.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for PrevDocType. The counter i is local to the lambda and starts again
        /// at 1 on every call.
        /// </summary>
        public void UpdatePrevDocType(List<Velvator.Data.PrevDocType> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE PrevDocType");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.PrevDocTypes.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for QualifierOfTheIdentification. The literal table name and the entity
        /// type name match here.
        /// </summary>
        public void UpdateQualifierOfTheIdentification(List<Velvator.Data.QualifierOfTheIdentification> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE QualifierOfTheIdentification");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.QualifierOfTheIdentifications.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for RepType. codes.Count is read before the loop starts, so a null list
        /// throws before any insert.
        /// </summary>
        public void UpdateRepType(List<Velvator.Data.RepType> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE RepType");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.RepTypes.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for SCIndicator. The insert path uses only the entity set name
        /// SCIndicators, never the table literal.
        /// </summary>
        public void UpdateSCIndicator(List<Velvator.Data.SCIndicator> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE SCIndicator");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.SCIndicators.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for SensitiveGood. done rises by exactly one per saved row, so a caller
        /// can show done/total directly.
        /// </summary>
        public void UpdateSensitiveGood(List<Velvator.Data.SensitiveGood> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE SensitiveGood");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.SensitiveGoods.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for SpecMnt. The sibling methods share no code beyond InTransaction, so
        /// any change to the replace pattern must be repeated in each one.
        /// </summary>
        public void UpdateSpecMnt(List<Velvator.Data.SpecMnt> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE SpecMnt");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.SpecMnts.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Per-row replace for TrafficType. All the work, including the callback calls, runs on the
        /// caller's thread.
        /// </summary>
        public void UpdateTrafficType(List<Velvator.Data.TrafficType> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE TrafficType");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.TrafficTypes.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// This is the last of the per-row methods; the three methods that follow queue all rows
        /// and save once.
        /// </summary>
        public void UpdateTransportDocType(List<Velvator.Data.TransportDocType> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE TransportDocType");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.TransportDocTypes.AddObject(code);
                    _context.SaveChanges();

                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
            });
        }

        /// <summary>
        /// Unlike the methods above, this one queues every row and saves once at the end, so the
        /// callback reaches (total, total) before anything is written. A failing row then rolls
        /// back the whole batch and the delete, leaving the table as it was.
        /// </summary>
        public void UpdateUNDG(List<Velvator.Data.UNDG> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE UNDG");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.UNDGs.AddObject(code);
                    // Progress is reported when the row is only queued, so i counts rows added to
                    // the context, not rows written.
                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
                // One SaveChanges sends every queued insert in the open transaction. This is the
                // only point where errors from individual rows appear.
                _context.SaveChanges();
            });
        }

        /// <summary>
        /// Same single-save batch as UpdateUNDG: progress reaches the total before the save, and a
        /// failure at the end leaves the table as it was.
        /// </summary>
        public void UpdateUnLocode(List<Velvator.Data.UnLocode> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                _context.ExecuteStoreCommand("DELETE UnLocode");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1;
                foreach (var code in codes)
                {
                    _context.UnLocodes.AddObject(code);
                    // By the time of the save below, the callback has already gone from (n, 0) to
                    // (n, n) with nothing written. For 3 codes, all four calls happen before any
                    // insert.
                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
                _context.SaveChanges();
            });
        }

        /// <summary>
        /// Batch replace for WasteMaterial, following the same pattern as UpdateUNDG: every row is
        /// queued and one save runs at the end.
        /// </summary>
        public void UpdateWasteMaterial(List<Velvator.Data.WasteMaterial> codes, Action<int, int> updateCounter)
        {
            InTransaction(() =>
            {
                // The trailing semicolon only ends the T-SQL statement. The table name
                // WasteMaterial is singular, like the entity type.
                _context.ExecuteStoreCommand("DELETE WasteMaterial;");
                _context.SaveChanges();

                if (updateCounter != null) updateCounter(codes.Count, 0);

                int i = 1; 
                foreach (var code in codes)
                {
                    _context.WasteMaterials.AddObject(code);
                    if (updateCounter != null) updateCounter(codes.Count, i);
                    i++;
                }
                // If this save throws, none of the queued WasteMaterial objects are written, and
                // the exception leaves through InTransaction after the rollback.
                _context.SaveChanges();
            });
        }

        /// <summary>
        /// Runs one table's delete and inserts in a transaction on the context's connection, which
        /// the store commands and SaveChanges take while it is open.
        /// </summary>
        private void InTransaction(Action work)
        {
            // Open throws if the connection is not closed, so calls to InTransaction cannot nest
            // and one repository runs one replace at a time.
            _context.Connection.Open();
            try
            {
                // Disposing the transaction without calling Commit rolls the work back. This is
                // how a throwing work() also undoes the delete.
                using (var transaction = _context.Connection.BeginTransaction())
                {
                    work();
                    // Reached only when work returns normally.
                    transaction.Commit();
                }
            }
            finally
            {
                // Runs on both success and failure, so the next call finds the connection closed
                // and can open it again.
                _context.Connection.Close();
            }
        }

        /// <summary>
        /// Runs arbitrary SQL outside InTransaction. The context opens and closes the connection
        /// for this one command, so it is not part of any Update method's transaction.
        /// </summary>
        public void ExecuteSQL(string sql)
        {
            try
            {
                _context.ExecuteStoreCommand(sql);
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception object; with throw ex, its stack trace begins at
                // this line.
                throw ex;
            }
        }


        /// <summary>
        /// Releases the context, so the repository cannot be used for further calls afterwards.
        /// </summary>
        public void Dispose()
        {
            _context.Dispose();
        }
    }
}
