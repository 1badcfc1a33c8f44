/*
 * Backs a dialog that collects header data for a new transit declaration, validates it, and builds
 * a Declaration through the injected DeclarationFactory. The constructor can pre-fill fields from
 * an existing declaration when the factory is in DeclarationTypeChange mode, then wires the
 * RelayCommands the view binds to. Code-list, partner and import pickers write their results back
 * into the bound properties through callbacks. Confirm runs ValidateData, which fills a shared
 * error dictionary that the IDataErrorInfo indexer reads. Only when that dictionary is empty does
 * it build and adjust the declaration, hand it to the caller's callback or a new TDeclarationVM
 * window, and close this dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Windows;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Velvator.Data;
using Velvator.MasterData;
using Velvator.Model;
using Velvator.ReferenceData;
using Velvator.Shared;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Velvator.ViewModels
{
	/// <summary>
	/// Errors reach the bindings only through _validationErrors, and that dictionary is rebuilt
	/// only when ValidateData runs on confirm. Editing a field therefore does not clear its message
	/// until the next confirm.
	/// </summary>
	public class NewDeclarationVM : WorkspaceViewModel, IDisposable, IViewEditManagementViewModel, IViewIdData, IDataErrorInfo
	{
		/// <summary>
		/// Resolved from the service locator in the constructor. It opens every child dialog with
		/// this.ViewID as the owner and closes this dialog by the same ID.
		/// </summary>
		private readonly IUIViewService _uiService;
        private string _viewTitle = "";
		/// <summary>
		/// Decides the creation mode that the constructor and CanImport check, and produces the
		/// Declaration instance in Confirm.
		/// </summary>
		private readonly DeclarationFactory _declarationFactory;
		// Fields...
		private bool _isDescrFocused;
		private string _description;
		private string _positionMark;
        private string _declarationType;
        private string _repType;
        private bool _simplifiedProcedure;
        private bool _fallbackProcedure;
        private bool _security;
		private bool _singleItem;
		private bool _isSingleItemVisible;
        /// <summary>
        /// These start as empty strings rather than null. ValidateInvoicingTIN reads Length
        /// directly, so the value stays non-null unless a binding assigns null.
        /// </summary>
        private string _transporterTIN = "";
        private string _transporterName = "";
		private bool _isInvoicingDataVisible;
		private string _invoicingPartyTIN = "";
		private string _invoicingPartyName = "";
		// Validation errors...
		private readonly Dictionary<String, ICollection<String>> _validationErrors =
			new Dictionary<string, ICollection<string>>();
		// Constructor...
		public NewDeclarationVM(DeclarationFactory factory, Action<Declaration> callback = null)
		{
			// Stored before the mode check below, because that check and GetOriginalDeclaration
			// both go through the factory.
			_declarationFactory = factory;
			
			// Ako se radi o pokretanju modula za promenu tipa deklaracije, popuni podatke u deklaraciji sa referencom na originalne podatke u postojećoj deklaraciji
			if (_declarationFactory.GetCreationMode() == DocumentCreationMode.DeclarationTypeChange)
			{
				// Values are copied through the properties so that change notifications reach the
				// view. Only these six header values are copied; fallback, transporter and
				// invoicing data keep their defaults.
				Declaration origData = _declarationFactory.GetOriginalDeclaration();
				Description = origData.Descr;
				PositionMark = origData.PositionMark;
				// The byte flag maps 0 to false and any other value to true, so 1 or 2 both become
				// true.
				Security = (origData.Security == 0 ? false : true);
				DeclarationType = origData.DeclarationType;
				RepType = origData.RepType;
				SimplifiedProcedure = origData.SimplProcDept;
			}

			// Commands
			InitializeCommands();

			// Reference to view service
			_uiService = ServiceLocator.Current.GetInstance<IUIViewService>();
			// Inicijalizacije u view-u
			ViewTitle = "Nova deklaracija";
		    // A null callback makes Confirm open a TDeclarationVM window; a non-null one receives
		    // the built declaration instead.
		    DeclarationConfirmed = callback;

			// Each imported document is merged into one item by default, and the checkbox stays
			// hidden until LoadJCIs finds at least one matching document.
			this.SingleItem = true;
			this.IsSingleItemVisible = false;
			// Prikaži polja za unos podataka za fakturisanje samo ako AppContext kaže da se ti podaci moraju uneti
			this.IsInvoicingDataVisible = ApplicationContext.Current.MustEnterInvoicingParty;
		}

        #region Properties

        #region Callback
        /// <summary>
        /// Set only in the constructor; Confirm checks it to choose where the new declaration goes.
        /// </summary>
        protected Action<Declaration> DeclarationConfirmed { get; set; }
        #endregion

		#region Commands
		// Commands...
		public RelayCommand ConfirmCommand { get; set; }

		public RelayCommand CancelCommand { get; set; }

		/// <summary>
		/// Enabled only while CanImport is true, that is, only when creating a brand new
		/// declaration.
		/// </summary>
		public RelayCommand SelectImportDataCommand { get; set; }

		public RelayCommand ShowBlackListCommand { get; set; }

		public RelayCommand ViewLoadedCommand { get; set; }

		/// <summary>
		/// Takes a "fieldID#codelistID" parameter that ShowCodeList splits on '#'.
		/// </summary>
		public RelayCommand<string> ShowCodeListCommand { get; set; }

		public RelayCommand<string> ShowPartnersCommand { get; set; }

		/// <summary>
		/// Only F2 does anything; it opens the code list for the field that raised the event.
		/// </summary>
		public RelayCommand<KeyEventArgsConverted> FieldKeyDownCommand { get; set; }
		#endregion

        #region View Properties
		/// <summary>
		/// Bound as the dialog title; the constructor sets it once.
		/// </summary>
		public string ViewTitle
        {
			get { return this._viewTitle; }
			set
			{
				this._viewTitle = value;
				RaisePropertyChanged("ViewTitle");
			}
		}

        /// <summary>
        /// ViewLoaded sets this to false and then true, so a change notification fires even when
        /// the value is already true and the view moves focus again.
        /// </summary>
        public bool IsDescrFocused
        {
            get
            {
                return _isDescrFocused;
            }
            set
            {
                _isDescrFocused = value;
                RaisePropertyChanged("IsDescrFocused");
            }
        }

        /// <summary>
        /// False in DeclarationTypeChange mode, so importing documents is offered only for new
        /// declarations.
        /// </summary>
        public bool CanImport
        {
            get { return _declarationFactory.GetCreationMode() == DocumentCreationMode.New; }
        }

		private List<Deklaracija> _selectedJCIs;
		/// <summary>
		/// Stays null until an import completes. A non-null, non-empty list makes Confirm use the
		/// factory overload that builds items from these documents.
		/// </summary>
		public List<Deklaracija> SelectedJCIs
		{
			get { return _selectedJCIs; }
			set { _selectedJCIs = value; }
		}

		/// <summary>
		/// Validator.TryValidateProperty in ValidateProperty reads this attribute. With
		/// AllowEmptyStrings false, null, empty and whitespace-only values all fail.
		/// </summary>
		[Required(AllowEmptyStrings = false, ErrorMessage = "Opis je obavezan!")]
		public string Description
		{
			get { return _description; }
			set
			{
				_description = value;
				RaisePropertyChanged("Description");
			}
		}

		public string PositionMark
		{
			get { return _positionMark; }
			set
			{
				_positionMark = value;
				RaisePropertyChanged("PositionMark");
			}
		}

        /// <summary>
        /// ValidateData does not check this attribute. ValidateDeclarationType instead requires the
        /// code to exist in the reference catalog.
        /// </summary>
        [Required]
        public string DeclarationType
        {
            get { return _declarationType; }
            set
            {
                _declarationType = value;
                RaisePropertyChanged("DeclarationType");
                // DeclarationTypeDescr is computed from this code, so it is notified together with
                // it.
                RaisePropertyChanged("DeclarationTypeDescr");
            }
        }

        public string DeclarationTypeDescr
        {
            get
            {
                // The catalog is searched on every read. A code not found, including null, yields
                // an empty description rather than an error.
                DeclarationType dt = ReferenceDataCatalog.Current.DeclarationTypes.FirstOrDefault(c => c.Code == DeclarationType);
                return dt == null ? "" : dt.Descr;
            }
        }

        public string RepType
        {
            get { return _repType; }
            set
            {
                _repType = value;
                RaisePropertyChanged("RepType");
                // RepTypeDescr depends on this code, so both notify together.
                RaisePropertyChanged("RepTypeDescr");
            }
        }

        public string RepTypeDescr
        {
            get
            {
                // Unknown or null codes give an empty description, the same as
                // DeclarationTypeDescr.
                RepType rt = ReferenceDataCatalog.Current.RepTypes.FirstOrDefault(c => c.Code == RepType);
                return rt == null ? "" : rt.Descr;
            }
        }

        /// <summary>
        /// In Confirm, true sets the control result and date limit; false clears the
        /// simplified-procedure fields and all seals.
        /// </summary>
        public bool SimplifiedProcedure
        {
            get { return _simplifiedProcedure; }
            set
            {
                _simplifiedProcedure = value;
                RaisePropertyChanged("SimplifiedProcedure");
            }
        }

        public bool FallbackProcedure
        {
            get { return _fallbackProcedure; }
            set
            {
                _fallbackProcedure = value;
                RaisePropertyChanged("FallbackProcedure");
            }
        }

        /// <summary>
        /// Kept as a bool here; Confirm stores it on the declaration as byte 0 or 1, and 0 triggers
        /// the clearing of security-only fields.
        /// </summary>
        public bool Security
        {
            get { return _security; }
            set
            {
                _security = value;
                RaisePropertyChanged("Security");
            }
        }

		/// <summary>
		/// Govori da li se sva roba iz prosleđenog paketa ujedinjuje u jednu redvu deklaracije, ili da li svaki stavka iz originalne deklaracije dobija posebnu redu u deklaraciji
		/// </summary>
		public bool SingleItem
		{
			// Passed to CreateDeclaration only with the imported document list; it has no effect
			// on a blank declaration.
			get { return _singleItem; }
			set
			{
				_singleItem = value;
				RaisePropertyChanged("SingleItem");
			}
		}

		public bool IsSingleItemVisible
		{
			get { return _isSingleItemVisible; }
			set
			{
				_isSingleItemVisible = value;
				RaisePropertyChanged("IsSingleItemVisible");
			}
		}

		/// <summary>
		/// Visibility comes from MustEnterInvoicingParty, while validating these fields depends
		/// separately on MustValidateInvoicingParty.
		/// </summary>
		public bool IsInvoicingDataVisible
		{
			get { return _isInvoicingDataVisible; }
			set
            {
				_isInvoicingDataVisible = value;
				RaisePropertyChanged("IsInvoicingDataVisible");
			}
		}

        /// <summary>
        /// Has no validation attribute, so ValidateProperty accepts any value here. Only the
        /// black-list and gray-list lookups use it.
        /// </summary>
        public string TransporterTIN
        {
            get { return _transporterTIN; }
            set
            {
                _transporterTIN = value;
                RaisePropertyChanged("TransporterTIN");
            }
        }

        /// <summary>
        /// Checked only when the application context sets MustValidateTransporter.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "Naziv transportera je obavezan!")]
        public string TransporterName
        {
            get { return _transporterName; }
            set
            {
                _transporterName = value;
                RaisePropertyChanged("TransporterName");
            }
        }

		/// <summary>
		/// Besides this attribute, ValidateInvoicingTIN enforces the length and value rules when
		/// invoicing validation is on.
		/// </summary>
		[Required(AllowEmptyStrings = false, ErrorMessage = "PIB partnera je obavezan!")]
		public string InvoicingPartyTIN
        {
			get { return _invoicingPartyTIN; }
			set
            {
				_invoicingPartyTIN = value;
				RaisePropertyChanged("InvoicingPartyTIN");
			}
        }

		[Required(AllowEmptyStrings = false, ErrorMessage = "Naziv partnera je obavezan!")]
		public string InvoicingPartyName
		{
			get { return _invoicingPartyName; }
			set
			{
				_invoicingPartyName = value;
				RaisePropertyChanged("InvoicingPartyName");
			}
		}
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Called from the constructor; the command properties are null until this runs.
        /// </summary>
        private void InitializeCommands()
        {
            // Confirm, Cancel and ViewLoaded have no CanExecute predicate, so they are always
            // enabled.
            ConfirmCommand = new RelayCommand(Confirm);
            CancelCommand = new RelayCommand(Cancel);
            ViewLoadedCommand = new RelayCommand(ViewLoaded);
            SelectImportDataCommand = new RelayCommand(SelectImportData, () => CanImport);
            ShowBlackListCommand = new RelayCommand(ShowBlackList);
            ShowCodeListCommand = new RelayCommand<string>(ShowCodeList);
            ShowPartnersCommand = new RelayCommand<string>(ShowPartners);
            FieldKeyDownCommand = new RelayCommand<KeyEventArgsConverted>(FieldKeyDown);
        }

        /// <summary>
        /// Validates first, then builds the declaration, copies the header fields, and applies
        /// normalization in a fixed order: representation, security, TIR, then simplified
        /// procedure. It then dispatches the result and closes the dialog.
        /// </summary>
        private void Confirm()
        {
            try
            {
                // Provera sadržaja svih potrebnih kontrola
                if (!ValidateData()) return;

                // Kreiranje nove deklaracije
                Declaration decl;
                // A list with at least one imported document builds items from those documents;
                // null or empty builds a blank declaration.
                if (SelectedJCIs != null && SelectedJCIs.Count > 0)
                {
                    decl = _declarationFactory.CreateDeclaration(SelectedJCIs, SingleItem);
                }
                else
                {
                    decl = _declarationFactory.CreateDeclaration();
                }

                decl.Descr = Description;
                decl.PositionMark = PositionMark;
                decl.DeclarationType = DeclarationType;
                decl.FallBack = FallbackProcedure;
                decl.SimplProcDept = SimplifiedProcedure;
                // Security true becomes 1 and false becomes 0; the security block below tests this
                // byte.
                decl.Security = (Security == false ? (byte)0 : (byte)1);
                decl.StatusID = "000"; // Rad u ispostavi
                decl.RepType = RepType;
                // The declaration is attributed to the employee of the currently logged-in user.
                decl.EmpID = ApplicationContext.Current.User.EmpID;

                decl.TransporterTIN = TransporterTIN;
                decl.TransporterName = TransporterName;
                decl.InvoicingPartyTIN = InvoicingPartyTIN;
                decl.InvoicingPartyName = InvoicingPartyName;

                // Popunjavanje izvoznika / uvoznika podacima o preduzeću, ovisno od tipa zastupanja
                if (decl.RepType == "1")
                {
                    // When the representation code is "1", the holder fields come from the
                    // company's own data and RepTIN is cleared. Any other code blanks the holder
                    // and puts the company TIN into RepTIN.
                    decl.HolderName = ApplicationContext.Current.CompanyData.CompanyName;
                    decl.HolderStreetAndNumber = ApplicationContext.Current.CompanyData.CompanyAddress;
                    decl.HolderPostcode = ApplicationContext.Current.CompanyData.CompanyPostCode;
                    decl.HolderCity = ApplicationContext.Current.CompanyData.CompanyCity;
                    decl.HolderCountry = ApplicationContext.Current.CompanyData.CompanyCountry;
                    decl.HolderID = ApplicationContext.Current.CompanyData.CompanyTIN;
                    decl.RepTIN = "";
                }
                else
                {
                    decl.HolderName = "";
                    decl.HolderStreetAndNumber = "";
                    decl.HolderPostcode = "";
                    decl.HolderCity = "";
                    decl.HolderCountry = "";
                    decl.HolderID = "";
                    decl.RepTIN = ApplicationContext.Current.CompanyData.CompanyTIN;
                }

                // Ako je deklaracija proste forme, ostavi prazne izvozooce, uvoznike, prevoznike i slicno,
                // jer se za proste deklaracije ne popunjavaju
                if (decl.Security == 0)
                {
                    // With Security at 0, the carrier, UCR, unloading, special-circumstance and
                    // transport-payment fields are cleared on the declaration, and UCR and payment
                    // method on every item.
                    decl.CarrierID = "";
                    foreach (DeclConsignmentItem gi in decl.ConsignmentItems)
                    {
                        gi.RefNoUCR = "";
                        gi.MethodOfPayment = "";
                    }
                    decl.RefNoUCR = "";
                    decl.UnloadingPlace = "";
                    decl.SpecCircum = "";
                    decl.TranspChargPay = "";
                }
                else
                {
                }

                // Ako je tip tranzitne deklaracije TIR, za stvaku redu iz deklaracije obriši cenu stavke
                // (Bar je po negdje neki podatak važno ukložiti, prema specifikaciji). A kada je već TIR, dodaj i
                // ATA karnet, od 07.02.2017., Po inovacija sertifikatu
                if (decl.DeclarationType.Contains("TIR"))
                {
                    // Matches any type code containing "TIR" anywhere. It clears every item price,
                    // sets guarantee type "B", and ensures document type "952" is present.
                    decl.ConsignmentItems.ForEach(gi => gi.ItemPriceEUR = null);
                    decl.GuaranteeType = "B";
                    // Only the first consignment item is checked and extended with the document;
                    // the other items are left as they are.
                    if (!decl.ConsignmentItems.FirstOrDefault().DeclCISupportingDocuments.Any(di => di.DocType == "952"))
                    {
                        // The description comes from the DocTypes catalog and is empty when that
                        // code is missing there.
                        DeclCISupportingDocument item = new DeclCISupportingDocument
                        {
                            DocType = "952",
                            DocRefNo = "",
                            DocTypeDescr = (ReferenceDataCatalog.Current.DocTypes.FirstOrDefault(c => c.Code == "952") == null ? "" : ReferenceDataCatalog.Current.DocTypes.FirstOrDefault(c => c.Code == "952").Descr)
                        };
                        decl.ConsignmentItems.FirstOrDefault().DeclCISupportingDocuments.Add(item);
                    }
                }

                // Za prostu formu podesi pravila pravila
                if (decl.SimplProcDept)
                {
                    // DateLimit is DeclDate plus a configured number of days. A type beginning
                    // with "NT" uses DateLimitNT; any other type uses DateLimitT1. For example,
                    // DeclDate on the 10th with DateLimitT1 = 8 gives the 18th.
                    decl.ControlResultCodeDep = "A3"; // Podešava se rezultat kontrole A3 na svakom indikatoru pojedinačno
                    if (decl.DeclarationType.StartsWith("NT")) decl.DateLimit = decl.DeclDate.AddDays(ApplicationContext.Current.AppParameters.DateLimitNT);
                    else decl.DateLimit = decl.DeclDate.AddDays(ApplicationContext.Current.AppParameters.DateLimitT1);
                }
                else
                {
                    // For a non-simplified declaration, the simplified-procedure fields are
                    // cleared, DateLimit becomes null, and the seals of every transport equipment
                    // entry are removed.
                    decl.SimplProcID = ""; // Ovo polje ce prouzrokovati failure za bilo koji datakturu koja nije proste forme. Prazno polje je format greska, to samo treba da se zna.
                    decl.AuthLocation = "";
                    decl.DateLimit = null;
                    decl.ControlResultCodeDep = "";
                    decl.DeclTransportEqups.ForEach(e => e.DeclSeals.Clear());
                }

                // Prihvati, pa izvrši akciju...
                if (DeclarationConfirmed == null)
                {
                    // Prosledi podatke formi za provedbu akcije po potvrdi dodavanja deklaracije
					var vm = new TDeclarationVM();
					// The new declaration is passed to a separate editing window and registered
					// with DeclarationTracer.Current.
					vm.SetDeclaration(decl);
					_uiService.ShowView<TDeclarationVM>("TDeclarationView", vm, ViewPosition.Window, ViewLayout.Multiple, 940, 100);
					DeclarationTracer.Current.Add(vm);
                }
                else
                {
                    // With a caller-supplied callback, the declaration is handed back and no
                    // editing window opens here.
                    if (DeclarationConfirmed != null) DeclarationConfirmed(decl);
                }

                // Reached only after a successful dispatch. Failed validation returns earlier, and
                // an exception skips this, so the dialog stays open in both cases.
                _uiService.CloseDialogView(ViewID);
            }
            catch (Exception ex)
            {
                // Any failure while building or dispatching is shown as a message box, and the
                // partly built declaration is dropped.
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// For example, "RepType#R" gives fieldID "RepType" and codeListID "R"; the picked code is
        /// later written into the RepType property.
        /// </summary>
        private void ShowCodeList(string codelistKey)
        {
            // Parametar prosleđuje "fieldID#codelistID"
            try
            {
                CodeListSelectionVM vm = new CodeListSelectionVM();
				string[] inputData = codelistKey.Split('#');
				// Split always returns at least one element, so fieldID is always set. A key
				// without '#' leaves codeListID empty.
				string fieldID = inputData.Count() > 0 ? inputData[0] : "";
				string codeListID = inputData.Count() > 1 ? inputData[1] : "";
				vm.SetupCodeList(codeListID);
                // The first callback argument, the code, is written by reflection into the
                // property named by fieldID. The second argument is ignored, and a name with no
                // matching property is silently skipped.
                vm.CodeSelected = (c, d) =>
                { 
					// Uhvati property po njegovom imenu, u string-u
					PropertyInfo propInfo = this.GetPropertyByName(this.ParsePropertyName(fieldID));
					// Ako property sa takvim imenom postoji, set-ni ga
					if (propInfo != null) propInfo.SetValue(this, c, null);
				};
                // Opened as a centered dialog owned by this view's ViewID.
                _uiService.ShowDialogView<CodeListSelectionVM>("CodeListView", vm, ViewPosition.Window, ViewLayout.Centered, this.ViewID, 0, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

		private void ShowPartners(string codelistKey)
		{
			// A PartnersSource of "02" uses the external partner list; every other value uses the
			// internal one.
			if (ApplicationContext.Current.AppParameters.PartnersSource == "02") ShowExternalPartners(codelistKey);
			else ShowInternalPartners(codelistKey);
		}

		private void ShowExternalPartners(string codelistKey)
		{
			// Parametar prosleđuje "fieldID#codelistID"
			try
			{
				PartnerExternalSelectionVM vm = new PartnerExternalSelectionVM();
				string[] inputData = codelistKey.Split('#');
				string fieldID = inputData.Count() > 0 ? inputData[0] : "";
				string codeListID = inputData.Count() > 1 ? inputData[1] : "";
				vm.PartnerSelected = (partner) =>
				{
					// The captured fieldID tells PartnerSelected which pair of fields to fill.
					this.PartnerSelected(partner, fieldID);
				};
				_uiService.ShowDialogView<PartnerExternalSelectionVM>("PartnersExternalListView", vm, ViewPosition.Window, ViewLayout.Centered, this.ViewID, 0, 0);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private void ShowInternalPartners(string codelistKey)
		{
			// Parametar prosleđuje "fieldID#codelistID"
			try
			{
				PartnerSelectionVM vm = new PartnerSelectionVM();
				string[] inputData = codelistKey.Split('#');
				string fieldID = inputData.Count() > 0 ? inputData[0] : "";
				string codeListID = inputData.Count() > 1 ? inputData[1] : "";
				vm.PartnerSelected = (partner) =>
				{
					this.PartnerSelected(partner, fieldID);
				};
				_uiService.ShowDialogView<PartnerSelectionVM>("PartnersListView", vm, ViewPosition.Window, ViewLayout.Centered, this.ViewID, 0, 0);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

        /// <summary>
        /// Picking either field of a pair fills both its TIN and its name from the partner; any
        /// other fieldID changes nothing.
        /// </summary>
        private void PartnerSelected(PartnerWrapper partner, string fieldID)
        {
            switch (fieldID)
            {
				case "InvoicingPartyTIN":
				case "InvoicingPartyName":
					this.InvoicingPartyTIN = partner.TIN;
					this.InvoicingPartyName = partner.Name;
					break;
				case "TransporterTIN":
				case "TransporterName":
					this.TransporterTIN = partner.TIN;
					this.TransporterName = partner.Name;
					break;
			}
		}
    
        /// <summary>
        /// Opens the import dialog, whose confirmation passes the selection to LoadJCIs.
        /// </summary>
        private void SelectImportData()
        {
            try
            {
                JCIImportVM vm = new JCIImportVM();
                vm.Confirmed = (list) => { this.LoadJCIs(list); };
                _uiService.ShowDialogView<JCIImportVM>("JCIImportView", vm, ViewPosition.Window, ViewLayout.Centered, this.ViewID, 800, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Loads the selected documents, with their related DeklaracijaNaimenovanjes, by matching
        /// BrojDokumenta against the numbers chosen in the import dialog.
        /// </summary>
        private void LoadJCIs(JCIImportManager importManager)
        {
            // Učitaj sve deklaracije iz prosleđene liste
            var jciNumbers = importManager.SelectedJCIs.Select(d => d.BrojDokumenta);
            // ToList runs inside the using block, so the result is materialized before the
            // repository is disposed.
            using (JCIRepository jciRepository = new JCIRepository())
            { 
				var jcis = jciRepository.AllIncluding(d => d.DeklaracijaNaimenovanjes);
				this.SelectedJCIs = jcis.Where(d => jciNumbers.Contains(d.BrojDokumenta)).ToList();
			}
			// The single-item choice appears only when at least one chosen number matched a stored
			// document.
			this.IsSingleItemVisible = (this.SelectedJCIs.ConvertAll(d => d.BrojDokumenta).Count == 0 ? false : true);
        }

        /// <summary>
        /// Other keys fall through the switch and are ignored.
        /// </summary>
        private void FieldKeyDown(KeyEventArgsConverted e)
        {
            switch (e.Key)
            {
                case System.Windows.Input.Key.F2:
                    ShowCodeList(e.SenderFieldID);
                    break;
            }
        }

		/// <summary>
		/// Returns the part before the first '#', so "A#B" gives "A". A value without '#' is
		/// returned unchanged.
		/// </summary>
		private string ParsePropertyName(string fieldID)
		{
			if (!fieldID.Contains("#")) return fieldID;
			else return fieldID.Substring(0, fieldID.IndexOf("#"));
		}

		/// <summary>
		/// Vraća property po imenu ili vraća null, ako ne postoji property sa određenim imenom
		/// </summary>
		private PropertyInfo GetPropertyByName(string propName)
		{
			// GetType returns the runtime type, so GetProperty can also find public properties
			// declared by a derived class. It returns null when none matches.
			Type t = this.GetType();
			return t.GetProperty(propName);
		}

        // Commands actions

        private void Cancel()
        {
            // Closes the dialog without building a declaration or calling the callback.
            _uiService.CloseDialogView(ViewID);
        }
        #region Validation

        /// <summary>
        /// Each validator first removes its own key and then adds errors again, so the dictionary
        /// reflects only this run. RaisePropertyChanged with an empty name notifies every property,
        /// making bindings re-read the indexer, and the result is true only when no key is left.
        /// </summary>
        private bool ValidateData()
        {
            ValidateProperty(Description, "Description");
            ValidateDeclarationType("DeclarationType");
            ValidateRepType("RepType");

			// Transporter fields are checked only when the context requires it; a black-listed TIN
			// adds a blocking error.
			if (ApplicationContext.Current.MustValidateTransporter)
			{
				ValidateProperty(TransporterTIN, "TransporterTIN");
				ValidateProperty(TransporterName, "TransporterName");
				ValidateBlackList(TransporterTIN, "TransporterTIN");
			}

			if (ApplicationContext.Current.MustValidateInvoicingParty)
			{
				ValidateProperty(InvoicingPartyTIN, "InvoicingPartyTIN");
				ValidateProperty(InvoicingPartyName, "InvoicingPartyName");
				ValidateInvoicingTIN("InvoicingPartyTIN");
				ValidateBlackList(InvoicingPartyTIN, "InvoicingPartyTIN");
			}

			// Upozorenja za partnere sa sive liste
			if (ApplicationContext.Current.MustValidateTransporter || ApplicationContext.Current.MustValidateInvoicingParty)
			{
				// Both gray-list warnings run when either flag is set, even if only one party is
				// being validated. They show message boxes but never add errors.
				CheckGrayListTransporter();
				CheckGrayListInvoicingPartner();
			}

            ValidatePosition("PositionMark");

            RaisePropertyChanged("");

            return _validationErrors.Count == 0;
        }

		/// <summary>
		/// StatusID 1 only warns; StatusID 2 is handled as a blocking error in ValidateBlackList.
		/// </summary>
		private void CheckGrayListTransporter()
		{
			using (BlackListModel blm = new BlackListModel())
			{
				BlackList item = blm.GetPartnerOnBlackList(TransporterTIN);
				if (item != null && item.StatusID == 1) // Siva lista
				{
					MessageBox.Show(string.Format("Prevoznik {0} je na sivoj listi!\r\nNapomena: {1}", this.TransporterName, item.Remark), "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
				}
			}
		}

		private void CheckGrayListInvoicingPartner()
		{
			using (BlackListModel blm = new BlackListModel())
			{
				BlackList item = blm.GetPartnerOnBlackList(InvoicingPartyTIN);
				if (item != null && item.StatusID == 1) // Siva lista
				{
					MessageBox.Show(string.Format("Partner za fakturisanje {0} je na sivoj listi!\r\nNapomena: {1}", this.InvoicingPartyName, item.Remark), "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
				}
			}
		}

		/// <summary>
		/// The value is passed in explicitly and checked against the DataAnnotations attributes on
		/// the named property. A property without attributes always passes.
		/// </summary>
		private void ValidateProperty(object value, string propertyName)
        {
            if (_validationErrors.ContainsKey(propertyName)) _validationErrors.Remove(propertyName);

            ICollection<ValidationResult> validationResults = new List<ValidationResult>();
            ValidationContext context = new ValidationContext(this, null, null) { MemberName = propertyName };
            if (!Validator.TryValidateProperty(value, context, validationResults))
            {
                _validationErrors.Add(propertyName, new List<String>());
                foreach (ValidationResult result in validationResults)
                {
                    _validationErrors[propertyName].Add(result.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// Passes only when the current code exists in the DeclarationTypes catalog, so null or
        /// unknown codes fail.
        /// </summary>
        private void ValidateDeclarationType(string propertyName)
        {
            if (_validationErrors.ContainsKey(propertyName)) _validationErrors.Remove(propertyName);

            if (!ReferenceDataCatalog.Current.DeclarationTypes.Any(t => t.Code == DeclarationType))
            {
                _validationErrors.Add(propertyName, new List<string>());
                _validationErrors[propertyName].Add("Neispravan tip deklaracije!");
            }
        }

        /// <summary>
        /// Same catalog-membership rule, applied to RepTypes.
        /// </summary>
        private void ValidateRepType(string propertyName)
        {
            if (_validationErrors.ContainsKey(propertyName)) _validationErrors.Remove(propertyName);
            if (!ReferenceDataCatalog.Current.RepTypes.Any(t => t.Code == RepType))
            {
                _validationErrors.Add(propertyName, new List<string>());
                _validationErrors[propertyName].Add("Neispravan tip zastupanja!");
            }
        }

		/// <summary>
		/// The TIN must be 6 or 9 characters long, and a 6-character value must be "000000" or
		/// "999999". For example, "12345" fails the length check, and "123456" fails the value
		/// check.
		/// </summary>
		private void ValidateInvoicingTIN(string propertyName)
		{
			if (_validationErrors.ContainsKey(propertyName)) _validationErrors.Remove(propertyName);
			if (InvoicingPartyTIN.Length != 6 && InvoicingPartyTIN.Length != 9)
			{
				_validationErrors.Add(propertyName, new List<string>());
				_validationErrors[propertyName].Add("Dužina PIB-a ili šifre partnera za fakturisanje mora biti 6 ili 9 karaktera!");
			}
			if (InvoicingPartyTIN.Length == 6 && InvoicingPartyTIN.Trim() != "000000" && InvoicingPartyTIN.Trim() != "999999")
			{
				_validationErrors.Add(propertyName, new List<string>());
				_validationErrors[propertyName].Add("Šifra partnera za fakturisanje može imati vrednost 000000 ili 999999!");
			}
		}

		/// <summary>
		/// Applies the same length and value rules as ValidateInvoicingTIN to TransporterTIN.
		/// </summary>
		private void ValidateTransporterTIN(string propertyName)
		{
			if (_validationErrors.ContainsKey(propertyName)) _validationErrors.Remove(propertyName);
			if (TransporterTIN.Length != 6 && TransporterTIN.Length != 9)
			{
				_validationErrors.Add(propertyName, new List<string>());
				_validationErrors[propertyName].Add("Dužina PIB-a ili šifre transportera mora biti 6 ili 9 karaktera!");
			}
			if (TransporterTIN.Length == 6 && TransporterTIN.Trim() != "000000" && TransporterTIN.Trim() != "999999")
			{
				_validationErrors.Add(propertyName, new List<string>());
				_validationErrors[propertyName].Add("Šifra transportera može imati vrednost 000000 ili 999999!");
			}
		}

        /// <summary>
        /// Returns with no error unless the company TIN equals the constant below. Otherwise
        /// PositionMark needs at least four characters, and its first four must match an allowed
        /// entry's Referat when any allowed entries exist.
        /// </summary>
        private void ValidatePosition(string propertyName)
        {
            // Provera pozicije, za sada vredi samo za jedno preduzeće
            if (_validationErrors.ContainsKey(propertyName)) _validationErrors.Remove(propertyName);
            if (ApplicationContext.Current.CompanyData.CompanyTIN != "104305502") return;

            // Minimalna dužina je 4
            if (String.IsNullOrEmpty(PositionMark) || PositionMark.Length < 4)
            {
                _validationErrors.Add(propertyName, new List<String>());
                _validationErrors[propertyName].Add("Minimalna dužina broja pozcije je 4! (Morate uneti najmanje oznaku referata.");
            }

            // Provera dozvoljenih referata
            string referat = "";
            // For example, "AB12-7" gives referat "AB12". A shorter or empty mark leaves it empty,
            // which fails unless some allowed entry has an empty Referat.
            if (!String.IsNullOrEmpty(PositionMark) && PositionMark.Length >= 4) referat = PositionMark.Substring(0, 4);
            if (MasterDataCatalog.Current.AllowedOUs.Any())
            {
                if (!MasterDataCatalog.Current.AllowedOUs.Any(u => u.Referat == referat))
                {
                    // The key may already exist from the length check, so the message is appended
                    // rather than added under a new key.
                    if (!_validationErrors.ContainsKey(propertyName)) _validationErrors.Add(propertyName, new List<String>());
                    _validationErrors[propertyName].Add("Uneta pozicija nije dozvoljena!");
                }
            }
        }

		/// <summary>
		/// StatusID 2 adds a blocking error that includes the list entry's remark; gray-list
		/// entries and unknown TINs add nothing here.
		/// </summary>
		private void ValidateBlackList(string pib, string propertyName)
		{
			using (BlackListModel blm = new BlackListModel())
			{
                BlackList item = blm.GetPartnerOnBlackList(pib);
                if (item != null && item.StatusID == 2)   // Crna lista
                {
                    if (!_validationErrors.ContainsKey(propertyName)) _validationErrors.Add(propertyName, new List<string>());
                    _validationErrors[propertyName].Add("Partner je na crnoj listi!\r\nNapomena: " + item.Remark);
                }
			}
		}

        /// <summary>
        /// Loads the whole list before opening the dialog; any failure is shown in a message box.
        /// </summary>
        private void ShowBlackList()
        {
            try
            {
                BlackListVM vm = new BlackListVM(new BlackListModel());
				vm.LoadBlackList();
                _uiService.ShowDialogView<BlackListVM>("BlackListView", vm, ViewPosition.Window, ViewLayout.Centered, 840,0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion
        #endregion
        #region Events
        /// <summary>
        /// Queued at Loaded dispatcher priority so the focus change is applied after the view
        /// finishes loading. The false-then-true toggle forces a notification.
        /// </summary>
        private void ViewLoaded()
        {
            DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
			{
				this.IsDescrFocused = false;
                this.IsDescrFocused = true;
			}), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        // Implementacija IDispose patterna
        public void Dispose()
        {
        }
        #endregion
        #region IViewEditManagementViewModel

        // Implementacija IViewEditManagementViewModel
        public event EventHandler EndEdit;
        /// <summary>
        /// Identifies this dialog when closing it and when owning the child dialogs it opens.
        /// </summary>
        public Guid ViewID { get; set; }
        #endregion
        #region IDataErrorInfo

        /// <summary>
        /// Null means there is no object-level error; all errors are reported per property through
        /// the indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Returns null for an empty name or a property without recorded errors; otherwise its
        /// messages joined into one string.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                return (string.IsNullOrEmpty(propertyName) || !_validationErrors.ContainsKey(propertyName))
                    ? null
                    : ExtractErrorMessages(_validationErrors[propertyName]);
            }
        }

        // Convert a collection of strings into a bulleted error list
        private string ExtractErrorMessages(ICollection<string> messages)
        {
            // Each message is followed by CRLF, then the trailing \r and \n characters are
            // trimmed. For example, ["A","B"] gives "A\r\nB".
            string errors = "";
            foreach (string m in messages)
            {
                errors += m + "\r\n";
            }
            return errors.TrimEnd("\r\n".ToCharArray());
        }
        #endregion
    }
}
