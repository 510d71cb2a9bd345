/*
 * Validates the query form's person, vehicle, boat, gun and article tabs and, when input passes,
 * sends the matching queries through the QueryManager singleton. Each Submit method follows the
 * same order: start workerThread if it is idle and currentUserInHitNotifGroup is set, run its
 * tab's Validate method, read the current query system from the Session and stop on Unknown, then
 * build the query arguments from the controls. Each Validate method clears all error providers
 * first and sets an error on each failing control, and most paths end by calling a Focus method
 * that moves focus to the first flagged control. A state code of "TS" makes person, OLN, plate,
 * VIN and boat submissions send three queries, one each for MD, DC and VA. Person and vehicle
 * submissions also read two Linx flags from the Session and ask for a justification text when
 * either flag is on.
 */
using System;
using System.Data.SqlTypes;
using System.Reflection;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using C1.Win.C1Input;
using C1.Win.C1Command;
using Microsoft.Win32;
using System.Security.Principal;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.file;
using org.fentetix.client.directory;
using gov.compass.broker.client;

namespace org.fentetix.client.query
{
	public partial class frmQuery : org.fentetix.client.gui.frmWorkPane
	{

		/// <summary>
		/// Returns true only when the person tab can be submitted. If every person field is empty,
		/// it fails with all of them flagged. Otherwise first name, last name, DOB, race and sex
		/// form an all-or-nothing group: once any one is filled, each of the other four is
		/// required, plus a person state or NLETS region. An OLN only needs its state. Example:
		/// typing only a last name flags first name, DOB, race, sex and person state, while typing
		/// only an OLN flags nothing but a missing OLN state.
		/// </summary>
		private bool ValidatePersonTab()
		{
			bool result = true;
			// Runs first so that the provider errors read back by FocusPersonFirstInvalidField
			// reflect only this pass.
			this.ClearAllErrorProviders();

			// This emptiness test reads the date control's Text, while the checks in the else
			// branch test its Value against DBNull.
			if (this.txtOln.Text.Trim().Length == 0
				&& this.txtLastName.Text.Trim().Length == 0
				&& this.txtFirstName.Text.Trim().Length == 0
				&& this.c1dteDob.Text.Trim().Length == 0
				&& this.c1cboPersonRace.SelectedValue == null
				&& this.c1cboPersonSex.SelectedValue == null)
			{
				this.lblPersonErrorMsg.Text = "Person or OLN information required.";
				this.olnErrorProvider.SetError(this.txtOln, "OLN is required.");
				this.firstNameErrorProvider.SetError(this.txtFirstName, "First Name is required.");
				this.lastNameErrorProvider.SetError(this.txtLastName, "Last Name is required.");
				this.dobErrorProvider.SetError(this.c1dteDob, "DOB is required.");
				this.personRaceErrorProvider.SetError(this.c1cboPersonRace, "Race is required.");
				this.personSexErrorProvider.SetError(this.c1cboPersonSex, "Sex is required.");
				result = false;
				// Focuses the first name directly and returns, so FocusPersonFirstInvalidField is
				// not reached on this path.
				txtFirstName.Focus();
				return result;
			}
			else
			{
				// The OLN is checked independently of the name group and only needs a state
				// selection.
				if (this.c1cboOlnState.SelectedValue == null
					&& this.txtOln.Text.Trim().Length != 0)
				{
					result = false;
					this.olnStateErrorProvider.SetError(this.c1cboOlnState, "State is required.");
				}

				if (this.txtFirstName.Text.Trim().Length == 0
					&& (this.txtLastName.Text.Trim().Length != 0 
						||this.c1dteDob.Value != DBNull.Value
						|| this.c1cboPersonRace.SelectedValue != null
						|| this.c1cboPersonSex.SelectedValue != null)
					)
				{
					result = false;
					this.firstNameErrorProvider.SetError(this.txtFirstName, "First Name is required.");
				}

				if (this.txtLastName.Text.Trim().Length == 0
					&& (this.txtFirstName.Text.Trim().Length != 0
					|| this.c1dteDob.Value != DBNull.Value
					|| this.c1cboPersonRace.SelectedValue != null
					|| this.c1cboPersonSex.SelectedValue != null)
					)
				{
					result = false;
					this.lastNameErrorProvider.SetError(this.txtLastName, "Last Name is required.");
				}

				if (this.c1dteDob.Value == DBNull.Value
					&& (this.txtFirstName.Text.Trim().Length != 0
					|| this.txtLastName.Text.Trim().Length != 0
					|| this.c1cboPersonRace.SelectedValue != null
					|| this.c1cboPersonSex.SelectedValue != null)
					)
				{
					result = false;
					this.dobErrorProvider.SetError(this.c1dteDob, "DOB is required.");
				
				}
				

				if (this.c1cboPersonRace.SelectedValue == null
					&& (this.txtFirstName.Text.Trim().Length != 0
					|| this.txtLastName.Text.Trim().Length != 0
					|| this.c1dteDob.Value != DBNull.Value
					|| this.c1cboPersonSex.SelectedValue != null)
					)
				{
					result = false;
					this.personRaceErrorProvider.SetError(this.c1cboPersonRace, "Race is required.");
				
				}

				if (this.c1cboPersonSex.SelectedValue == null
					&& (this.txtFirstName.Text.Trim().Length != 0
					|| this.txtLastName.Text.Trim().Length != 0
					|| this.c1dteDob.Value != DBNull.Value
					|| this.c1cboPersonRace.SelectedValue != null)
					)
				{
					result = false;
					this.personSexErrorProvider.SetError(this.c1cboPersonSex, "Sex is required.");
				
				}

				// Either a person state or an NLETS region satisfies this rule. The error is still
				// shown on the person state combo.
				if (this.c1cboPersonState.SelectedValue == null && this.c1cboNLETSRegion.SelectedValue == null
					&& (this.txtFirstName.Text.Trim().Length != 0
					|| this.txtLastName.Text.Trim().Length != 0
					|| this.c1dteDob.Value != DBNull.Value
					|| this.c1cboPersonSex.SelectedValue != null
					|| this.c1cboPersonRace.SelectedValue != null))
				{
					result = false;
					this.personStateErrorProvider.SetError(this.c1cboPersonState, "State is required.");					
				}
				
				// Only sets focus. result already holds the outcome of every check above, because
				// none of them returns early.
				this.FocusPersonFirstInvalidField();
				return result;
			}			
		}

		/// <summary>
		/// Checks the providers in a fixed order (first name, last name, DOB, race, sex, person
		/// state, then OLN and OLN state) and focuses the first control whose error text is
		/// non-empty. GetError returns an empty string for a control with no error, so a pass with
		/// no errors changes nothing.
		/// </summary>
		private void FocusPersonFirstInvalidField()
		{
			if (this.firstNameErrorProvider.GetError(this.txtFirstName).Trim().Length > 0)
			{
				this.txtFirstName.Focus();
				return;
			}
			if (this.lastNameErrorProvider.GetError(this.txtLastName).Trim().Length > 0)
			{
				this.txtLastName.Focus();
				return;
			}
			if (this.dobErrorProvider.GetError(this.c1dteDob).Trim().Length > 0)
			{
				this.c1dteDob.Focus();
				return;
			}
			if (this.personRaceErrorProvider.GetError(this.c1cboPersonRace).Trim().Length > 0)
			{
				this.c1cboPersonRace.Focus();
				return;
			}
			if (this.personSexErrorProvider.GetError(this.c1cboPersonSex).Trim().Length > 0)
			{
				this.c1cboPersonSex.Focus();
				return;
			}
			if (this.personStateErrorProvider.GetError(this.c1cboPersonState).Trim().Length > 0)
			{
				this.c1cboPersonState.Focus();
				return;
			}
			if (this.olnErrorProvider.GetError(this.txtOln).Trim().Length > 0)
			{
				this.txtOln.Focus();
				return;
			}
			if (this.olnStateErrorProvider.GetError(this.c1cboOlnState).Trim().Length > 0)
			{
				this.c1cboOlnState.Focus();
				return;
			}
		}

		/// <summary>
		/// Focuses the first flagged vehicle control in the order plate, plate state, expiration
		/// year, vehicle type, VIN, VIN state. It does nothing when none is flagged.
		/// </summary>
		private void FocusVehicleFirstInvalidField()
		{
			if (this.licensePlateErrorProvider.GetError(this.txtLicPlate).Trim().Length > 0)
			{
				this.txtLicPlate.Focus();
				return;
			}
			if (this.licenseStateErrorProvider.GetError(this.c1cboLicState).Trim().Length > 0)
			{
				this.c1cboLicState.Focus();
				return;
			}
			if (this.expYearErrorProvider.GetError(this.c1txtExpYear).Trim().Length > 0)
			{
				this.c1txtExpYear.Focus();
				return;
			}
			if (this.vehicleTypeErrorProvider.GetError(this.c1cboVehType).Trim().Length > 0)
			{
				this.c1cboVehType.Focus();
				return;
			}
			if (this.vinErrorProvider.GetError(this.txtVin).Trim().Length > 0)
			{
				this.txtVin.Focus();
				return;
			}
			if (this.vinStateErrorProvider.GetError(this.c1cboVinState).Trim().Length > 0)
			{
				this.c1cboVinState.Focus();
				return;
			}
		}

		/// <summary>
		/// Requires a plate or a VIN. Once either is present, a VIN needs a VIN state. A plate
		/// needs a license state, a vehicle type, and an expiration year when the license state
		/// differs from the state derived from the current query system. If license state,
		/// expiration year and vehicle type are all filled but no plate is given, the plate is also
		/// flagged.
		/// </summary>
		private bool ValidateVehicleTab()
		{
			bool result = true;
			this.ClearAllErrorProviders();

			if(this.txtLicPlate.Text.Trim().Length == 0
				&& this.txtVin.Text.Trim().Length == 0
			)
			{
				// This early return skips FocusVehicleFirstInvalidField, so focus stays where it
				// was.
				this.lblVehErrorMsg.Text = "License Plate or VIN Number required.";
				this.licensePlateErrorProvider.SetError(this.txtLicPlate, "License plate is required.");
				this.vinErrorProvider.SetError(this.txtVin, "VIN is required.");
				result = false;
				return result;
			}
			else
			{
				if(this.c1cboVinState.SelectedValue == null
					&& this.txtVin.Text.Trim().Length != 0
				)
				{
					result = false;
					this.vinStateErrorProvider.SetError(this.c1cboVinState, "State is required.");
				}

				if(this.c1cboLicState.SelectedValue == null
					&& this.txtLicPlate.Text.Trim().Length != 0
				)
				{
					result = false;
					this.licenseStateErrorProvider.SetError(this.c1cboLicState, "State is required.");
				}

                // This point is reached only with a plate or a VIN present, so an empty plate here
                // means a VIN was given. The plate is then demanded when all the other plate-side
                // fields are filled.
                if (this.c1cboLicState.SelectedValue != null
                    && this.c1txtExpYear.Value != DBNull.Value
                    && this.c1cboVehType.SelectedValue != null
                    && this.txtLicPlate.Text.Trim().Length == 0
                   )
                {
                    result = false;
                    this.licensePlateErrorProvider.SetError(this.txtLicPlate, "License plate is required.");
                }

                if (this.c1cboVehType.SelectedValue == null
					&& this.txtLicPlate.Text.Trim().Length != 0
				)
				{
					result = false;
					this.vehicleTypeErrorProvider.SetError(this.c1cboVehType, "Vehicle type is required.");
				}

                // These initial values are only placeholders. CurrentStateReal is overwritten just
                // below, and licStateCode keeps its value only when no license state is selected.
                string licStateCode = "junk1";
                string CurrentStateReal = "junk2";

                // Unboxes the Session value as a QuerySource and maps it to a state code. The
                // expiration year is then required only when that code differs from the selected
                // license state. Example: if both give the same code, a plate with no year passes.
                CurrentStateReal = QueryManager.ParseQuerySystemToUserState((QuerySource)Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem"));
                if (this.c1cboLicState.SelectedValue != null)
                {
                    licStateCode = this.c1cboLicState.SelectedValue.ToString();
                }

                if (CurrentStateReal != licStateCode)
                {
                    // Only plate queries need the year, so a VIN-only entry never triggers this
                    // error.
                    if (this.c1txtExpYear.Value == DBNull.Value && this.txtLicPlate.Text.Trim().Length != 0)
                    {
                        result = false;
                        this.expYearErrorProvider.SetError(this.c1txtExpYear, "Expiration Year required.");
                    }
                }
				this.FocusVehicleFirstInvalidField();
				return result;
			}			
		}

		/// <summary>
		/// Exactly one of registration number or hull number must be given. The two conditions
		/// exclude each other, so at most one message set is written. Example: filling both puts
		/// the "NOT both" message on both boxes and returns false.
		/// </summary>
		private bool ValidateBoatTab()
		{
			bool result = true;
			this.ClearAllErrorProviders();

			// Lengths are taken after trimming, so input made only of whitespace counts as empty.
			int countReg = this.txtBoatRegistration.Text.Trim().Length; 
			int countHull =this.txtBoatHullNumber.Text.Trim().Length; 

			if(countReg == 0 && countHull == 0)
			{
				result = false;

				this.boatHullNumberErrorProvider.SetError( this.txtBoatHullNumber, "Boat hull number or boat registraion number is required." );
				this.boatRegistrationErrorProvider.SetError( this.txtBoatRegistration, "Boat hull number or boat registraion number is required." );
				this.lblBoatErrorMsg.Text = "Boat hull number or boat registration is required.";
			}

			if(countReg != 0 && countHull != 0)
			{
				result = false;
				this.boatHullNumberErrorProvider.SetError( this.txtBoatHullNumber, "Boat hull number or boat registraion number is allowed, but NOT both." );
				this.boatRegistrationErrorProvider.SetError( this.txtBoatRegistration, "Boat hull number or boat registraion number is allowed, but NOT both." );
				this.lblBoatErrorMsg.Text = "Boat hull number or boat registration is allowed, but NOT both.";
			}

			this.FocusBoatFirstInvalidField();
			return result;
		}

		/// <summary>
		/// Serial number, make and caliber are all required. Each missing one is flagged
		/// separately, and the shared label message is set once if any of them fails.
		/// </summary>
		private bool ValidateGunTab()
		{
			bool result = true;
			this.ClearAllErrorProviders();

			if(this.txtGunSerialNumber.Text.Trim().Length == 0)
			{
				result = false;
				this.gunSerialNumberErrorProvider.SetError( this.txtGunSerialNumber, "Serial number is required." );
			}

			if(this.c1cboGunMake.SelectedValue == null)
			{
				result = false;
				this.manufacturerErrorProvider.SetError( this.c1cboGunMake, "Gun manufacturer is required." );
			}
			if(this.c1cboCaliber.SelectedValue == null)
			{
				result = false;
				this.caliberErrorProvider.SetError( this.c1cboCaliber, "Gun caliber is required." );
			}
			if(!result)
			{
				this.lblGunErrorMsg.Text = "Required data is missing.";
			}

			this.FocusGunFirstInvalidField();

			return result;
		}

		/// <summary>
		/// Article type is required, plus at least one of serial number or owner applied number
		/// (OAN). Giving both is allowed here, unlike on the boat tab.
		/// </summary>
		private bool ValidateArticleTab()
		{
			bool result = true;
			this.ClearAllErrorProviders();

			if(this.c1cboArticleType.SelectedValue == null)
			{
				result = false;
				this.articleTypeErrorProvider.SetError( this.c1cboArticleType, "Article type is required." );
			}
			if(this.txtSerialNumber.Text.Trim().Length == 0 && this.txtOwnerAppliedNumber.Text.Trim().Length == 0)
			{
				result = false;
				this.serialNumberErrorProvider.SetError( this.txtSerialNumber, "Serial number or owner applied number (OAN) is required." );
				this.ownerAppliedNumberErrorProvider.SetError( this.txtOwnerAppliedNumber, "Serial number or owner applied number (OAN) is required." );
			}
			if(!result)
			{
				this.lblArtErrorMsg.Text = "Required data is missing.";
			}
			this.FocusArticleFirstInvalidField();

			return result;
		}

		/// <summary>
		/// Focuses the first flagged control in the order hull number, registration, OAN, boat
		/// state.
		/// </summary>
		private void FocusBoatFirstInvalidField()
		{
			if(this.boatHullNumberErrorProvider.GetError( this.txtBoatHullNumber ).Trim().Length > 0 )
			{
				this.txtBoatHullNumber.Focus();
				return;
			}
			if(this.boatRegistrationErrorProvider.GetError(this.txtBoatRegistration).Trim().Length > 0)
			{
				this.txtBoatRegistration.Focus();
				return;
			}
			if(this.boatOwnerAppliedNumberErrorProvider.GetError(this.txtBoatOwnerAppliedNumber).Trim().Length > 0)
			{
				this.txtBoatOwnerAppliedNumber.Focus();
				return;
			}
			if(this.boatStateErrorProvider.GetError(this.c1cboBoatState).Trim().Length > 0)
			{
				this.c1cboBoatState.Focus();
				return;
			}
		}

		/// <summary>
		/// Focuses the first flagged control in the order serial number, make, caliber.
		/// </summary>
		private void FocusGunFirstInvalidField()
		{
			if(this.gunSerialNumberErrorProvider.GetError(this.txtGunSerialNumber).Trim().Length > 0)
			{
				this.txtGunSerialNumber.Focus();
				return;
			}
			if(this.manufacturerErrorProvider.GetError( this.c1cboGunMake ).Trim().Length > 0 )
			{
				this.c1cboGunMake.Focus();
				return;
			}
			if(this.caliberErrorProvider.GetError( this.c1cboCaliber ).Trim().Length > 0 )
			{
				this.c1cboCaliber.Focus();
				return;
			}

		}
		/// <summary>
		/// Focuses the first flagged control in the order article type, serial number, OAN.
		/// </summary>
		private void FocusArticleFirstInvalidField()
		{
			if(this.articleTypeErrorProvider.GetError( this.c1cboArticleType ).Trim().Length > 0 )
			{
				this.c1cboArticleType.Focus();
				return;
			}
			if(this.serialNumberErrorProvider.GetError( this.txtSerialNumber ).Trim().Length > 0 )
			{
				this.txtSerialNumber.Focus();
				return;
			}
			if(this.ownerAppliedNumberErrorProvider.GetError( this.txtOwnerAppliedNumber ).Trim().Length > 0 )
			{
				this.txtOwnerAppliedNumber.Focus();
				return;
			}
		}

		/// <summary>
		/// Validates the person tab, gets a Linx justification if needed, and queues up to two
		/// kinds of query: a person query when both names are present and an OLN query when an OLN
		/// is present. Returns false on a validation failure, a missing query system or a cancelled
		/// justification. Otherwise it returns true, even when a query call throws, because the
		/// catch only logs the exception.
		/// </summary>
		private bool SubmitPerson()
		{
			// The thread is started before validation, so a submission that is later rejected
			// still starts it.
			if(!workerThread.IsAlive && currentUserInHitNotifGroup)
			{
				workerThread.Start();
			}
			try
			{
				// Read from the Session before validation. Each flag defaults to false when its
				// key is absent.
				bool bIsLinxNcr = this.getLinxNCROn();
				bool bIsLinxVa = this.getLinxVAOn();
				String strLinxJustification = null;

				string sex = "";
				string race = "";
				string personState = "";
				string carState = "";

				DateTime dob = new DateTime();
				QuerySource querySource = QuerySource.Unknown;

				if(!ValidatePersonTab())
				{
					this.lblPersonErrorMsg.Text = "Invalid input. " + this.lblPersonErrorMsg.Text;
					return false;
				}

				// An Unknown query system is treated as not logged in and stops the submission
				// before any query is sent.
				querySource = (QuerySource)Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem");
				if(querySource == QuerySource.Unknown)
				{
					myLog.Error("Missing Current query system from Session! Not logged in.");
					this.lblPersonErrorMsg.Text ="Missing Current query system from Session! Not logged in.";
					return false;
				}

                // A null justification clears both Linx flags, so the queries go out without Linx.
                // A cancel comes back as a fixed text, which is compared after trimming and
                // upper-casing.
                if (bIsLinxNcr || bIsLinxVa)
                {
                    strLinxJustification = GetJustification();
                    if (strLinxJustification == null)
                    {
                        bIsLinxNcr = false;
                        bIsLinxVa = false;
                    }

                    // Cancelling the justification dialog stops the submission.
                    if (strLinxJustification != null && strLinxJustification.Trim().ToUpper() == "JUSTIFICATION FORM CLOSED")
                        return false;
                }

                if(this.c1cboPersonSex.SelectedValue != null)
				{
					sex = this.c1cboPersonSex.SelectedValue.ToString();
				}

				if(this.c1cboPersonRace.SelectedValue != null)
				{
					race = this.c1cboPersonRace.SelectedValue.ToString();
				}

				// The person state is used when no NLETS region is chosen. When a region is
				// selected, its value replaces the state, so a region wins over a state.
				if(this.c1cboPersonState.SelectedValue != null && (this.c1cboNLETSRegion.SelectedValue == null || this.c1cboNLETSRegion.SelectedValue == (object)""))
				{
					personState = this.c1cboPersonState.SelectedValue.ToString();
				}
				else if(this.c1cboNLETSRegion.SelectedValue != null)
				{
					personState = this.c1cboNLETSRegion.SelectedValue.ToString();
				}

				// dob stays at the DateTime default when DOB is empty. That default never reaches
				// the person query, because the query needs both names and validation then
				// requires a DOB.
				if(this.c1dteDob.Value != DBNull.Value)
				{
					dob = (DateTime)this.c1dteDob.Value;
				}
				
				String purposeCode = null;

				// Purpose code "C" is sent when either PURC box is checked and applies to both the
				// person and the OLN query. Otherwise null is passed.
				if(chkPersonVcinPURC.Checked
					||(this.chkOLNPURC.Checked)
				)
				{
					purposeCode = "C";
				}		

				// The picture request is passed only to the OLN query.
				bool requestPicture = false;			
				if(checkBoxImage.Checked)
				{
					requestPicture = true;
				}

				// For the name search, "TS" as the person state fans out to three queries through
				// runTristatePerson. Any other value goes out as a single query.
				if(this.txtFirstName.Text.Trim().Length != 0 && this.txtLastName.Text.Trim().Length != 0)
				{
					//PERSON SEARCH
					if(personState != "TS")
					{
						QueryManager.GetInstance().RunPersonQuery(this.txtLastName.Text,
							this.txtFirstName.Text,
							this.txtMiddleName.Text,
							dob.Year.ToString(),
							dob.Month.ToString(),
							dob.Day.ToString(),
							sex,
							race,
							personState,
							purposeCode,
							querySource,
							null,
							chkPersonTranscript.Checked,
							bIsLinxNcr,
							bIsLinxVa,
                            strLinxJustification
							);
					}
					else
					{
						this.runTristatePerson(this.txtLastName.Text,
							this.txtFirstName.Text,
							this.txtMiddleName.Text,
							dob.Year.ToString(),
							dob.Month.ToString(),
							dob.Day.ToString(),
							sex,
							race,
							personState,
							purposeCode,
							querySource,
							chkPersonTranscript.Checked,
							bIsLinxNcr,
							bIsLinxVa,
                            strLinxJustification
							);
					}
					

				}
			
				if(this.c1cboOlnState.SelectedValue != null)
				{
					carState = this.c1cboOlnState.SelectedValue.ToString();
				}

				// The OLN search runs independently of the name search, so a tab with both names
				// and an OLN filled sends both kinds of query.
				if(this.txtOln.Text.Trim().Length != 0)
				{
					//DL SEARCH
					if(carState != "TS")
					{
						QueryManager.GetInstance().RunOlnQuery(this.txtOln.Text,
							carState,
							purposeCode,
							requestPicture,
							querySource,
							null,
							chkOLNTranscript.Checked,
							bIsLinxNcr,
							bIsLinxVa,
                            strLinxJustification
							);
					}
					else
					{
						this.runTristateOLN(this.txtOln.Text,
							carState,
							purposeCode,
							requestPicture,
							querySource,
							chkOLNTranscript.Checked,
							bIsLinxNcr,
							bIsLinxVa,
                            strLinxJustification
							);
					}
					
				}
			
			
				// Shown only when the query calls above return without throwing.
				this.lblPersonQueryQueued.Visible = true;
			}
			catch(System.Exception e)
			{
				myLog.Error(e.Message,e);
			}

			return true;
		}

		/// <summary>
		/// Sends the same person query three times, with MD, DC and VA as the state, in that order.
		/// </summary>
		private void runTristatePerson(string lastName, string firstName, string middleName,
			string dobYear, string dobMonth, string dobDay,
			String sex, String race, String personState, String purposeCode,
			QuerySource querySource, bool bIsTranscript, bool isLinxNCR, bool isLinxVA, string justification)
		{
			QueryManager.GetInstance().RunPersonQuery(lastName, firstName, middleName,
				dobYear, dobMonth, dobDay,
				sex, race, "MD", purposeCode, querySource, null, bIsTranscript, isLinxNCR, isLinxVA, justification);

			QueryManager.GetInstance().RunPersonQuery(lastName, firstName, middleName,
				dobYear, dobMonth, dobDay,
				sex, race, "DC", purposeCode, querySource, null, bIsTranscript, isLinxNCR, isLinxVA, justification);

			QueryManager.GetInstance().RunPersonQuery(lastName, firstName, middleName,
				dobYear, dobMonth, dobDay,
				sex, race, "VA", purposeCode, querySource, null, bIsTranscript, isLinxNCR, isLinxVA, justification);
		}

		/// <summary>
		/// Sends the same OLN query three times, with MD, DC and VA as the state, in that order.
		/// </summary>
		private void runTristateOLN(String oln, String carState, String purposeCode, bool requestPicture,
			QuerySource querySource, bool bIsTranscript, bool isLinxNCR, bool isLinxVA, string justification)
		{
			QueryManager.GetInstance().RunOlnQuery(oln, "MD", purposeCode, requestPicture,
				querySource, null, bIsTranscript, isLinxNCR, isLinxVA, justification);

			QueryManager.GetInstance().RunOlnQuery(oln, "DC", purposeCode, requestPicture,
				querySource, null, bIsTranscript, isLinxNCR, isLinxVA, justification);

			QueryManager.GetInstance().RunOlnQuery(oln, "VA", purposeCode, requestPicture,
				querySource, null, bIsTranscript, isLinxNCR, isLinxVA, justification);
		}

		/// <summary>
		/// Returns the Session's Linx NCR flag, or false when the key is missing. The stored value
		/// must be a boxed bool for the cast to succeed.
		/// </summary>
		private bool getLinxNCROn()
		{
			bool result = false;

			if(Session.GetInstance().ContainsKey("org.fentetix.client.query.linxncr"))
			{
				result = (bool)Session.GetInstance()["org.fentetix.client.query.linxncr"];
			}

			return result;

		}
		/// <summary>
		/// Same as getLinxNCROn, but for the Linx VA key.
		/// </summary>
		private bool getLinxVAOn()
		{
			bool result = false;

			if(Session.GetInstance().ContainsKey("org.fentetix.client.query.linxva"))
			{
				result = (bool)Session.GetInstance()["org.fentetix.client.query.linxva"];
			}

			return result;

		}

        /// <summary>
        /// Shows the modal JustificationForm until it closes with OK, then returns its text. Cancel
        /// returns a fixed text that callers upper-case and compare in order to abort the
        /// submission. Any other dialog result shows the form again. Callers treat a null result as
        /// turning both Linx flags off.
        /// </summary>
        private String GetJustification()
        {
            String justification;
            JustificationForm itsJustificationForm;

            itsJustificationForm = new JustificationForm();
            do
            {
                itsJustificationForm.ShowDialog(this);

                if (itsJustificationForm.DialogResult == DialogResult.Cancel)
                    return "Justification form closed";

            } while (itsJustificationForm.DialogResult != DialogResult.OK);

            justification = itsJustificationForm.JustficationText;
            itsJustificationForm.Dispose();

            return justification;
        }

		/// <summary>
		/// Vehicle counterpart of SubmitPerson. It sends a plate query when a plate is present and
		/// a VIN query when a VIN is present, and each one fans out to MD, DC and VA when its state
		/// is "TS". It has the same return rules, including true after a logged exception.
		/// </summary>
		private bool SubmitVehicle()
		{
			if(!workerThread.IsAlive && currentUserInHitNotifGroup)
			{
				workerThread.Start();
			}
			try
			{
				QuerySource querySource = QuerySource.Unknown;
				bool bIsLinxNcr = this.getLinxNCROn();
				bool bIsLinxVa = this.getLinxVAOn();
				String strLinxJustification = null;

				if(!ValidateVehicleTab())
				{
					this.lblVehErrorMsg.Text = "Invalid input. " + this.lblVehErrorMsg.Text;
					return false;
				}

				querySource = (QuerySource)Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem");
				if(querySource == QuerySource.Unknown)
				{
					myLog.Error("Missing Current query system from Session! Not logged in.");
					this.lblVehErrorMsg.Text ="Missing Current query system from Session! Not logged in.";
					return false;
				}
				
                if (bIsLinxNcr || bIsLinxVa)
                {
                    strLinxJustification = GetJustification();
                    if (strLinxJustification == null)
                    {
                        bIsLinxNcr = false;
                        bIsLinxVa = false;
                    }

                    // Cancelling the justification dialog stops the submission.
                    if (strLinxJustification != null && strLinxJustification.Trim().ToUpper() == "JUSTIFICATION FORM CLOSED")
                        return false;
                }

                String vehType = "";
				if(this.c1cboVehType.SelectedValue != null)
				{
					vehType = this.c1cboVehType.SelectedValue.ToString();
				}
				String CarState = "";
				if(this.c1cboLicState.SelectedValue != null)
				{
					CarState = this.c1cboLicState.SelectedValue.ToString();
				}

				String purposeCode = null;
				// Purpose code "C" applies to both the plate and the VIN query when either vehicle
				// PURC box is checked.
				if(this.chkVinVcinPURC.Checked
					||(this.chkLicVcinPURC.Checked)
					)
				{
					purposeCode = "C";
				}	

				if(this.txtLicPlate.Text.Trim().Length != 0)
				{
					if(CarState != "TS")
					{
						// The expiration year is passed as the control's Text, not its Value.
						QueryManager.GetInstance().RunPlateQuery(this.txtLicPlate.Text, this.c1txtExpYear.Text, 
							vehType,
							CarState, 
							purposeCode,
							querySource,
							null, 
							bIsLinxNcr, 
							bIsLinxVa,
							strLinxJustification
							);
					}
					else
					{
						this.runTristatePlate(this.txtLicPlate.Text, this.c1txtExpYear.Text,
							vehType, 
							CarState, 
							purposeCode,
							querySource, 
							bIsLinxNcr, 
							bIsLinxVa,
                            strLinxJustification);
					}
				}

                // The VIN state is read separately from the plate state, so "TS" on one side fans
                // out only that side's query.
                String vinState = "";
                if (this.c1cboVinState.SelectedValue != null)
				{
					vinState = this.c1cboVinState.SelectedValue.ToString();
				}

				if(this.txtVin.Text.Trim().Length != 0)
				{
					if(vinState != "TS")
					{
						QueryManager.GetInstance().RunVinQuery(this.txtVin.Text,
							vinState,
							purposeCode,
							querySource,
							null, 
							bIsLinxNcr, 
							bIsLinxVa,
							strLinxJustification
							);
					}
					else
					{
						this.runTristateVIN(this.txtVin.Text,
							vinState,
							purposeCode,
							querySource, 
							bIsLinxNcr, 
							bIsLinxVa,
                            strLinxJustification
							);
					}
				}

				
				this.lblVehQueryQueued.Visible = true;
			}
			catch(System.Exception e)
			{
                myLog.Error(e.Message,e);
			}

			return true;
		}

		/// <summary>
		/// Sends the same plate query three times, with MD, DC and VA as the state.
		/// </summary>
		private void runTristatePlate(String licensePlate, String expirationYear, String vehType, String carState,
			String purposeCode, QuerySource querySource, bool isLinxNCR, bool isLinxVA, string justification)
		{
			QueryManager.GetInstance().RunPlateQuery(licensePlate, 
				expirationYear,
				vehType,
				"MD", 
				purposeCode,
				querySource,
				null, 
				isLinxNCR,
				isLinxVA,
				justification
				);

			QueryManager.GetInstance().RunPlateQuery(licensePlate, 
				expirationYear,
				vehType,
				"DC", 
				purposeCode,
				querySource,
				null, 
				isLinxNCR,
				isLinxVA,
				justification
				);

			QueryManager.GetInstance().RunPlateQuery(licensePlate, 
				expirationYear,
				vehType,
				"VA", 
				purposeCode,
				querySource,
				null, 
				isLinxNCR,
				isLinxVA,
				justification
				);
		}

		/// <summary>
		/// Sends the same VIN query three times, with MD, DC and VA as the state.
		/// </summary>
		private void runTristateVIN(String vin, String vinState, String purposeCode,
			QuerySource querySource, bool isLinxNCR, bool isLinxVA, string justification)
		{
			QueryManager.GetInstance().RunVinQuery(vin,
				"MD",
				purposeCode,
				querySource,
				null, 
				isLinxNCR,
				isLinxVA,
				justification
				);

			QueryManager.GetInstance().RunVinQuery(vin,
				"DC",
				purposeCode,
				querySource,
				null, 
				isLinxNCR,
				isLinxVA,
				justification
				);

			QueryManager.GetInstance().RunVinQuery(vin,
				"VA",
				purposeCode,
				querySource,
				null, 
				isLinxNCR,
				isLinxVA,
				justification
				);
		}

		/// <summary>
		/// Sends one boat query with the trimmed registration or hull number (validation lets
		/// through exactly one of the two), plus the optional OAN and state. Fields left empty go
		/// out as empty strings, and a "TS" state fans out to three queries. There is no Linx step
		/// here.
		/// </summary>
		private bool SubmitBoat()
		{  
			if (!workerThread.IsAlive && currentUserInHitNotifGroup )
			{
				workerThread.Start();
			}
			try
			{
				QuerySource querySource = QuerySource.Unknown;

			
				if(!ValidateBoatTab())
				{
					this.lblBoatErrorMsg.Text = "Invalid input. " + this.lblBoatErrorMsg.Text;
					return false;
				}

				querySource = (QuerySource)Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem");
				if(querySource == QuerySource.Unknown)
				{
					myLog.Error("Missing Current query system from Session! Not logged in.");
					this.lblBoatErrorMsg.Text = "Missing Current query system from Session! Not logged in.";
					return false;
				}

				string registration = "";
				string boatHullNum = "";
				string oan = "";
				string state = "";

				if(this.txtBoatRegistration.Text.Trim().Length != 0)
				{
					registration = this.txtBoatRegistration.Text.Trim();
				}

				if(this.txtBoatHullNumber.Text.Trim().Length != 0)
				{
					boatHullNum = this.txtBoatHullNumber.Text.Trim();
				}

				if(this.txtBoatOwnerAppliedNumber.Text.Trim().Length != 0)
				{
					oan = this.txtBoatOwnerAppliedNumber.Text.Trim(); 
				}

				if(this.c1cboBoatState.SelectedValue != null)
				{
					state = this.c1cboBoatState.SelectedValue.ToString();
				}

				// An unselected state is an empty string, which is not "TS", so it takes the
				// single-query path.
				if( state != "TS")
				{
					QueryManager.GetInstance().RunBoatQuery(registration, boatHullNum, 
						oan, state, querySource,
						null);
				}
				else
				{
					this.runTristateBoat(registration, boatHullNum, 
						oan, state, querySource);
				}

				this.lblArtQueryQueued.Visible = true;
			} 
			catch(System.Exception e)
			{
                myLog.Error(e.Message,e);
			} 

			return true;
		}

		/// <summary>
		/// Sends the same boat query three times, with MD, DC and VA as the state.
		/// </summary>
		private void runTristateBoat(String registration, String boatHullNum, 
			String oan, String state, QuerySource querySource)
		{
			QueryManager.GetInstance().RunBoatQuery(registration, boatHullNum, 
				oan, "MD", querySource,
				null);

			QueryManager.GetInstance().RunBoatQuery(registration, boatHullNum, 
				oan, "DC", querySource,
				null);

			QueryManager.GetInstance().RunBoatQuery(registration, boatHullNum, 
				oan, "VA", querySource,
				null);

		}

		/// <summary>
		/// Sends one gun query with serial number, make and caliber. Validation guarantees all
		/// three are non-empty. There is no "TS" fan-out or Linx step.
		/// </summary>
		private bool SubmitGun()
		{
			if (!workerThread.IsAlive && currentUserInHitNotifGroup)
			{
				workerThread.Start();
			}
			try
			{
				QuerySource querySource = QuerySource.Unknown;

			
				if(!ValidateGunTab())
				{
					this.lblGunErrorMsg.Text = "Invalid input. " + this.lblGunErrorMsg.Text;
					return false;
				}

				querySource = (QuerySource)Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem");
				if(querySource == QuerySource.Unknown)
				{
					myLog.Error("Missing Current query system from Session! Not logged in.");
					this.lblGunErrorMsg.Text = "Missing Current query system from Session! Not logged in.";
					return false;
				}

				string serialNum = "";
				string manufacturer = "";
				string caliber = "";


				if(this.txtGunSerialNumber.Text.Trim().Length != 0)
				{
					serialNum = this.txtGunSerialNumber.Text.Trim();
				}
				if(this.c1cboGunMake.SelectedValue != null)
				{
					manufacturer = this.c1cboGunMake.SelectedValue.ToString();
				}
				
				if(this.c1cboCaliber.SelectedValue != null)
				{
					caliber = this.c1cboCaliber.SelectedValue.ToString();
				}

				QueryManager.GetInstance().RunGunQuery(serialNum,
					manufacturer,
					caliber,
					querySource,
					null);
				
				this.lblGunQueryQueued.Visible = true;
			} 
			catch(System.Exception e)
			{
                myLog.Error(e.Message,e);
			} 

			return true;
		}

		/// <summary>
		/// Sends one article query with type, serial number and OAN. Either of the last two may be
		/// empty, but validation requires at least one of them. There is no "TS" fan-out or Linx
		/// step.
		/// </summary>
		private bool SubmitArticle()
		{
			if (!workerThread.IsAlive && currentUserInHitNotifGroup)
			{
				workerThread.Start();
			}
			try
			{
				QuerySource querySource = QuerySource.Unknown;

			
				if(!ValidateArticleTab())
				{
					this.lblArtErrorMsg.Text = "Invalid input. " + this.lblArtErrorMsg.Text;
					return false;
				}

				querySource = (QuerySource)Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem");
				if(querySource == QuerySource.Unknown)
				{
					myLog.Error("Missing Current query system from Session! Not logged in.");
					this.lblArtErrorMsg.Text = "Missing Current query system from Session! Not logged in.";
					return false;
				}

				string articleType = "";
				string serialNum = "";
				string oan = "";

				if(this.c1cboArticleType.SelectedValue != null)
				{
					articleType = this.c1cboArticleType.SelectedValue.ToString();
				}

				if(this.txtSerialNumber.Text.Trim().Length != 0)
				{
					serialNum = this.txtSerialNumber.Text.Trim();
				}

				if(this.txtOwnerAppliedNumber.Text.Trim().Length != 0)
				{
					oan = this.txtOwnerAppliedNumber.Text.Trim();
				}

				QueryManager.GetInstance().RunArticleQuery(articleType,
					serialNum,
					oan,
					querySource,
					null);	
			
				this.lblArtQueryQueued.Visible = true;
			} 
			catch(System.Exception e)
			{
                myLog.Error(e.Message,e);
			} 

			return true;
		}

		/// <summary>
		/// Upper-cases the plate when focus leaves the box and hides the vehicle "queued" label, so
		/// the label from an earlier submission disappears once the plate is edited.
		/// </summary>
		private void txtLicPlate_Leave( object sender, System.EventArgs e )
		{
			this.txtLicPlate.Text = this.txtLicPlate.Text.ToUpper();
			this.lblVehQueryQueued.Visible = false;
		}

		/// <summary>
		/// Upper-cases the OLN when focus leaves the box.
		/// </summary>
		private void txtOln_Leave( object sender, System.EventArgs e )
		{
			this.txtOln.Text = this.txtOln.Text.ToUpper();
		}

		/// <summary>
		/// Upper-cases the VIN when focus leaves the box.
		/// </summary>
		private void txtVin_Leave( object sender, System.EventArgs e )
		{
			this.txtVin.Text = this.txtVin.Text.ToUpper();
		}
	}
}
