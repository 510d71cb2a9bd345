using System.Windows.Forms;
using C1.Win.C1Input;
using C1.Win.C1List;

namespace org.fentetix.client.query
{
    public partial class frmQuery : org.fentetix.client.gui.frmWorkPane
    {
        private ErrorProvider licensePlateErrorProvider;
        private ErrorProvider licenseStateErrorProvider;
        private ErrorProvider expYearErrorProvider;
        private ErrorProvider vehicleTypeErrorProvider;
        private ErrorProvider vinErrorProvider;
        private ErrorProvider vinStateErrorProvider;
        private ErrorProvider olnErrorProvider;
        private ErrorProvider olnStateErrorProvider;
        private ErrorProvider firstNameErrorProvider;
        private ErrorProvider lastNameErrorProvider;
        private ErrorProvider dobErrorProvider;
        private ErrorProvider personSexErrorProvider;
        private ErrorProvider personRaceErrorProvider;
        private ErrorProvider personStateErrorProvider;
        private ErrorProvider articleTypeErrorProvider;
        private ErrorProvider serialNumberErrorProvider;
        private ErrorProvider ownerAppliedNumberErrorProvider;
        private ErrorProvider gunSerialNumberErrorProvider;
        private ErrorProvider manufacturerErrorProvider;
        private ErrorProvider caliberErrorProvider;
        private ErrorProvider boatHullNumberErrorProvider;
        private ErrorProvider boatRegistrationErrorProvider;
        private ErrorProvider boatOwnerAppliedNumberErrorProvider;
        private ErrorProvider boatStateErrorProvider;

        private ErrorProvider vpoPNOFieldErrorProvider;
        private ErrorProvider vpoORIFieldErrorProvider;
        private ErrorProvider vpoNAMFieldErrorProvider;
        private ErrorProvider vpoONAMFieldErrorProvider;
        private ErrorProvider vpoOIDFieldErrorProvider;
        private ErrorProvider vpoOPNFieldErrorProvider;
        private ErrorProvider vpoSRIFieldErrorProvider;
        private ErrorProvider vpoSVDFieldErrorProvider;


        private void InitializeErrorProviders()
        {
            licensePlateErrorProvider = new ErrorProvider();
            licensePlateErrorProvider.SetIconAlignment(this.txtLicPlate, ErrorIconAlignment.MiddleRight);
            licensePlateErrorProvider.SetIconPadding(this.txtLicPlate, 5);
            licensePlateErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            licenseStateErrorProvider = new ErrorProvider();
            licenseStateErrorProvider.SetIconAlignment(this.c1cboLicState, ErrorIconAlignment.MiddleRight);
            licenseStateErrorProvider.SetIconPadding(this.c1cboLicState, 5);
            licenseStateErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            expYearErrorProvider = new ErrorProvider();
            expYearErrorProvider.SetIconAlignment(this.c1txtExpYear, ErrorIconAlignment.MiddleRight);
            expYearErrorProvider.SetIconPadding(this.c1txtExpYear, 5);
            expYearErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            vehicleTypeErrorProvider = new ErrorProvider();
            vehicleTypeErrorProvider.SetIconAlignment(this.c1cboVehType, ErrorIconAlignment.MiddleRight);
            vehicleTypeErrorProvider.SetIconPadding(this.c1cboVehType, 5);
            vehicleTypeErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            vinErrorProvider = new ErrorProvider();
            vinErrorProvider.SetIconAlignment(this.txtVin, ErrorIconAlignment.MiddleRight);
            vinErrorProvider.SetIconPadding(this.txtVin, 5);
            vinErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            vinStateErrorProvider = new ErrorProvider();
            vinStateErrorProvider.SetIconAlignment(this.c1cboVinState, ErrorIconAlignment.MiddleRight);
            vinStateErrorProvider.SetIconPadding(this.c1cboVinState, 5);
            vinStateErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            olnErrorProvider = new ErrorProvider();
            olnErrorProvider.SetIconAlignment(this.txtOln, ErrorIconAlignment.MiddleRight);
            olnErrorProvider.SetIconPadding(this.txtOln, 5);
            olnErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            olnStateErrorProvider = new ErrorProvider();
            olnStateErrorProvider.SetIconAlignment(this.c1cboOlnState, ErrorIconAlignment.MiddleRight);
            olnStateErrorProvider.SetIconPadding(this.c1cboOlnState, 5);
            olnStateErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            firstNameErrorProvider = new ErrorProvider();
            firstNameErrorProvider.SetIconAlignment(this.txtFirstName, ErrorIconAlignment.MiddleRight);
            firstNameErrorProvider.SetIconPadding(this.txtFirstName, 5);
            firstNameErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            lastNameErrorProvider = new ErrorProvider();
            lastNameErrorProvider.SetIconAlignment(this.txtLastName, ErrorIconAlignment.MiddleRight);
            lastNameErrorProvider.SetIconPadding(this.txtLastName, 5);
            lastNameErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            dobErrorProvider = new ErrorProvider();
            dobErrorProvider.SetIconAlignment(this.c1dteDob, ErrorIconAlignment.MiddleRight);
            dobErrorProvider.SetIconPadding(this.c1dteDob, 5);
            dobErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            personSexErrorProvider = new ErrorProvider();
            personSexErrorProvider.SetIconAlignment(this.c1cboPersonSex, ErrorIconAlignment.MiddleRight);
            personSexErrorProvider.SetIconPadding(this.c1cboPersonSex, 5);
            personSexErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            personRaceErrorProvider = new ErrorProvider();
            personRaceErrorProvider.SetIconAlignment(this.c1cboPersonRace, ErrorIconAlignment.MiddleRight);
            personRaceErrorProvider.SetIconPadding(this.c1cboPersonRace, 5);
            personRaceErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            personStateErrorProvider = new ErrorProvider();
            personStateErrorProvider.SetIconAlignment(this.c1cboPersonState, ErrorIconAlignment.MiddleRight);
            personStateErrorProvider.SetIconPadding(this.c1cboPersonState, 5);
            personStateErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            articleTypeErrorProvider = new ErrorProvider();
            articleTypeErrorProvider.SetIconAlignment(this.c1cboArticleType, ErrorIconAlignment.MiddleRight);
            articleTypeErrorProvider.SetIconPadding(this.c1cboArticleType, 5);
            articleTypeErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            serialNumberErrorProvider = new ErrorProvider();
            serialNumberErrorProvider.SetIconAlignment(this.txtSerialNumber, ErrorIconAlignment.MiddleRight);
            serialNumberErrorProvider.SetIconPadding(this.txtSerialNumber, 5);
            serialNumberErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            gunSerialNumberErrorProvider = new ErrorProvider();
            gunSerialNumberErrorProvider.SetIconAlignment(this.txtGunSerialNumber, ErrorIconAlignment.MiddleRight);
            gunSerialNumberErrorProvider.SetIconPadding(this.txtGunSerialNumber, 5);
            gunSerialNumberErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            manufacturerErrorProvider = new ErrorProvider();
            manufacturerErrorProvider.SetIconAlignment(this.c1cboGunMake, ErrorIconAlignment.MiddleRight);
            manufacturerErrorProvider.SetIconPadding(this.c1cboGunMake, 5);
            manufacturerErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            caliberErrorProvider = new ErrorProvider();
            caliberErrorProvider.SetIconAlignment(this.c1cboCaliber, ErrorIconAlignment.MiddleRight);
            caliberErrorProvider.SetIconPadding(this.c1cboCaliber, 5);
            caliberErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            boatHullNumberErrorProvider = new ErrorProvider();
            boatHullNumberErrorProvider.SetIconAlignment(this.txtBoatHullNumber, ErrorIconAlignment.MiddleRight);
            boatHullNumberErrorProvider.SetIconPadding(this.txtBoatHullNumber, 5);
            boatHullNumberErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            boatRegistrationErrorProvider = new ErrorProvider();
            boatRegistrationErrorProvider.SetIconAlignment(this.txtBoatRegistration, ErrorIconAlignment.MiddleRight);
            boatRegistrationErrorProvider.SetIconPadding(this.txtBoatRegistration, 5);
            boatRegistrationErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            boatOwnerAppliedNumberErrorProvider = new ErrorProvider();
            boatOwnerAppliedNumberErrorProvider.SetIconAlignment(this.txtBoatOwnerAppliedNumber, ErrorIconAlignment.MiddleRight);
            boatOwnerAppliedNumberErrorProvider.SetIconPadding(this.txtBoatOwnerAppliedNumber, 5);
            boatOwnerAppliedNumberErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            ownerAppliedNumberErrorProvider = new ErrorProvider();
            ownerAppliedNumberErrorProvider.SetIconAlignment(this.txtOwnerAppliedNumber, ErrorIconAlignment.MiddleRight);
            ownerAppliedNumberErrorProvider.SetIconPadding(this.txtOwnerAppliedNumber, 5);
            ownerAppliedNumberErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            boatStateErrorProvider = new ErrorProvider();
            boatStateErrorProvider.SetIconAlignment(this.c1cboBoatState, ErrorIconAlignment.MiddleRight);
            boatStateErrorProvider.SetIconPadding(this.c1cboBoatState, 5);
            boatStateErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            InitializeVPOTextBoxErrorProviders(ref vpoPNOFieldErrorProvider, ref txtVPO_PNO);
            InitializeVPOTextBoxErrorProviders(ref vpoORIFieldErrorProvider, ref txtVPO_ORI);
            InitializeVPOTextBoxErrorProviders(ref vpoNAMFieldErrorProvider, ref txtVPO_NAM);
            InitializeVPOTextBoxErrorProviders(ref vpoONAMFieldErrorProvider, ref txtVPO_ONAM);
            InitializeVPOTextBoxErrorProviders(ref vpoSRIFieldErrorProvider, ref txtVPO_SRI);
            InitializeVPOTextBoxErrorProviders(ref vpoOIDFieldErrorProvider, ref txtVPO_OID);

            vpoOPNFieldErrorProvider = new ErrorProvider();
            vpoOPNFieldErrorProvider.SetIconAlignment(this.txtVPO_OPN, ErrorIconAlignment.MiddleRight);
            vpoOPNFieldErrorProvider.SetIconPadding(this.txtVPO_OPN, 5);
            vpoOPNFieldErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            vpoSVDFieldErrorProvider = new ErrorProvider();
            vpoSVDFieldErrorProvider.SetIconAlignment(this.dtVPO_SVD, ErrorIconAlignment.MiddleRight);
            vpoSVDFieldErrorProvider.SetIconPadding(this.dtVPO_SVD, 5);
            vpoSVDFieldErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        private void InitializeVPOTextBoxErrorProviders(ref ErrorProvider vpoFieldErrorProvider, ref System.Windows.Forms.TextBox txtVPOTextBox)
        {
            vpoFieldErrorProvider = new ErrorProvider();
            vpoFieldErrorProvider.SetIconAlignment(txtVPOTextBox, ErrorIconAlignment.MiddleRight);
            vpoFieldErrorProvider.SetIconPadding(txtVPOTextBox, 5);
            vpoFieldErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        private void ClearAllErrorProviders()
        {
            ClearPersonErrorProviders();
            ClearVehicleErrorProviders();
            ClearArticleErrorProviders();
            ClearGunErrorProviders();
            ClearBoatErrorProviders();
        }

        private void ClearPersonErrorProviders()
        {
            this.lblPersonErrorMsg.Text = "";
            olnErrorProvider.SetError(this.txtOln, "");
            olnStateErrorProvider.SetError(this.c1cboOlnState, "");
            firstNameErrorProvider.SetError(this.txtFirstName, "");
            lastNameErrorProvider.SetError(this.txtLastName, "");
            dobErrorProvider.SetError(this.c1dteDob, "");
            personSexErrorProvider.SetError(this.c1cboPersonSex, "");
            personRaceErrorProvider.SetError(this.c1cboPersonRace, "");
            personStateErrorProvider.SetError(this.c1cboPersonState, "");
        }

        private void ClearVehicleErrorProviders()
        {
            this.lblVehErrorMsg.Text = "";
            licensePlateErrorProvider.SetError(this.txtLicPlate, "");
            licenseStateErrorProvider.SetError(this.c1cboLicState, "");
            expYearErrorProvider.SetError(this.c1txtExpYear, "");
            vehicleTypeErrorProvider.SetError(this.c1cboVehType, "");
            vinErrorProvider.SetError(this.txtVin, "");
            vinStateErrorProvider.SetError(this.c1cboVinState, "");
        }

        private void ClearGunErrorProviders()
        {
            this.lblGunErrorMsg.Text = "";
            gunSerialNumberErrorProvider.SetError(this.txtGunSerialNumber, "");
            manufacturerErrorProvider.SetError(this.c1cboGunMake, "");
            caliberErrorProvider.SetError(this.c1cboCaliber, "");
        }

        private void ClearArticleErrorProviders()
        {
            this.lblArtErrorMsg.Text = "";
            articleTypeErrorProvider.SetError(this.c1cboArticleType, "");
            serialNumberErrorProvider.SetError(this.txtSerialNumber, "");
            ownerAppliedNumberErrorProvider.SetError(this.txtOwnerAppliedNumber, "");
        }

        private void ClearBoatErrorProviders()
        {
            this.lblBoatErrorMsg.Text = "";
            boatHullNumberErrorProvider.SetError(this.txtBoatHullNumber, "");
            boatRegistrationErrorProvider.SetError(this.txtBoatRegistration, "");
            boatOwnerAppliedNumberErrorProvider.SetError(this.txtBoatOwnerAppliedNumber, "");
            boatStateErrorProvider.SetError(this.c1cboBoatState, "");
        }


        private System.Windows.Forms.TextBox txtLicPlate;
        private C1TextBox c1txtExpYear;
        private System.Windows.Forms.Label lblVehErrorMsg;
        private C1Combo c1cboVehType;
        private C1Combo c1cboVinState;
        private C1Combo c1cboLicState;
        private System.Windows.Forms.TextBox txtVin;
        private C1DateEdit c1dteDob;
        private System.Windows.Forms.Label lblPersonErrorMsg;
        private C1Combo c1cboPersonSex;
        private C1Combo c1cboPersonState;
        private System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.TextBox txtLastName;
        private C1Combo c1cboOlnState;
        private System.Windows.Forms.TextBox txtOln;
        private C1Combo c1cboPersonRace;
        private System.Windows.Forms.TextBox txtBoatRegistration;
        private System.Windows.Forms.TextBox txtBoatHullNumber;
        private System.Windows.Forms.Label lblBoatErrorMsg;
        private System.Windows.Forms.TextBox txtBoatOwnerAppliedNumber;
        private C1Combo c1cboBoatState;
        private System.Windows.Forms.Label lblArtErrorMsg;
        private System.Windows.Forms.TextBox txtOwnerAppliedNumber;
        private System.Windows.Forms.TextBox txtSerialNumber;
        private C1Combo c1cboArticleType;
        private System.Windows.Forms.Label lblGunErrorMsg;
        private System.Windows.Forms.TextBox txtGunSerialNumber;
        private C1Combo c1cboCaliber;
        private C1Combo c1cboGunMake;

        private C1TextBox txtVPO_OPN;
        private C1DateEdit dtVPO_SVD;
        private System.Windows.Forms.TextBox txtVPO_OID;
        private System.Windows.Forms.TextBox txtVPO_ONAM;
        private System.Windows.Forms.TextBox txtVPO_NAM;
        private System.Windows.Forms.TextBox txtVPO_ORI;
        private System.Windows.Forms.TextBox txtVPO_PNO;
        private System.Windows.Forms.TextBox txtVPO_SRI;
    }
}
