/*
 * Carries a student's general profile for data binding: personal and family details, address and
 * contact data, identity and certificate numbers, and earlier study and exam results. Each setter
 * stores its value and calls FirePropertyChanged, which raises PropertyChanged under that
 * property's name. After raising, that method replaces a null Gender or Caste with an empty
 * CommonMstData and, when DOB changes, recomputes Age through the Age setter. All of this
 * follow-up runs only while a handler is attached, so Age tracks DOB only for instances something
 * is bound to.
 */
using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class StudentGeneralInfoData : INotifyPropertyChanged
    {
        /// <summary>
        /// Both dates take the local clock reading at construction, so a new instance already has a
        /// DOB and DOJ of the current moment. Age still starts at 0, which matches what the DOB
        /// rule gives for a date of today.
        /// </summary>
        private DateTime dob = DateTime.Now;
        /// <summary>
        /// Written either by callers through Age or by FirePropertyChanged after a DOB change. A
        /// directly set Age can disagree with DOB until DOB is assigned again while a handler is
        /// attached.
        /// </summary>
        private int age;
        private CommonMstData gender = new CommonMstData();
        private CommonMstData caste = new CommonMstData();

        /// <summary>
        /// String fields start empty so bound text shows blank rather than null; the setters do no
        /// checks, so a null passed in is stored as given.
        /// </summary>
        private string father = string.Empty;
        private string guardian = string.Empty;
        private string mother = string.Empty;
        private string profession = string.Empty;
        private string bloodGroup = string.Empty;
        private string identityMark1 = string.Empty;
        private string identityMark2 = string.Empty;
        private string document1 = string.Empty;
        private string document2 = string.Empty;
        /// <summary>
        /// Measures and marks held as decimals default to 0, and their setters apply no range or
        /// sign check.
        /// </summary>
        private decimal height;
        private decimal weight;
        private string motherTongue = string.Empty;
        private string sibblings = string.Empty;
        private string nationality = string.Empty;
        private string address1 = string.Empty;
        private string address2 = string.Empty;
        private string address3 = string.Empty;
        private string city = string.Empty;
        private string state = string.Empty;
        private string country = string.Empty;
        private string pin = string.Empty;
        private string mobileNo = string.Empty;
        private string email = string.Empty;
        private string admissionNo = string.Empty;
        private DateTime doj = DateTime.Now;
        private string aadharCardNo = string.Empty;
        private string certificateNo = string.Empty;
        private string incomeCertificateNo = string.Empty;
        private decimal marksInEnglish;
        private string nameOfCollege = string.Empty;
        private string previousClass = string.Empty;
        private decimal marksPercentage;
        private string passedInOneAttempt = string.Empty;
        private string martialStatus = string.Empty;
        private string annualIncome = string.Empty;
        private string testHTNo = string.Empty;
        /// <summary>
        /// Entrance-test marks are a string here, unlike the decimal English and percentage marks,
        /// so no numeric handling applies to them.
        /// </summary>
        private string marksinEntranceTest = string.Empty;
        private string extraActivity = string.Empty;
        private string gamesAndSports = string.Empty;
        private string sSCHTNo = string.Empty;
        private string interHTNo = string.Empty;
        private string qualifyingExam = string.Empty;
        private string previousGroup = string.Empty;
        private string medium = string.Empty;

        /// <summary>
        /// No setter compares old and new values: assigning the current value again still raises a
        /// notification and, for DOB, recomputes Age.
        /// </summary>
        public DateTime DOJ
        {
            get
            {
                return doj;
            }

            set
            {
                doj = value;
                FirePropertyChanged("DOJ");
            }
        }

        /// <summary>
        /// Formatted on every read from doj as a four-digit year, two-digit month and two-digit day
        /// joined by dashes. Setting DOJ only announces "DOJ", so bindings to these string forms
        /// are not told to refresh.
        /// </summary>
        public string DOJAsString
        {
            get
            {
                return doj.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Gives exactly the same text as DOJAsString.
        /// </summary>
        public string DOJAsyyyyMMdd
        {
            get
            {
                return doj.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Puts the day first, then the month and the four-digit year.
        /// </summary>
        public string DOJAsddMMyyyy
        {
            get
            {
                return doj.ToString("dd-MM-yyyy");
            }
        }

        /// <summary>
        /// Puts the month first, then the day and the four-digit year.
        /// </summary>
        public string DOJAsMMddyyyy
        {
            get
            {
                return doj.ToString("MM-dd-yyyy");
            }
        }

        public string AdmissionNo
        {
            get
            {
                return admissionNo;
            }

            set
            {
                admissionNo = value;
                FirePropertyChanged("AdmissionNo");
            }
        }

        /// <summary>
        /// Assigning this is what triggers the Age recalculation in FirePropertyChanged.
        /// </summary>
        public DateTime DOB
        {
            get
            {
                return dob;
            }

            set
            {
                dob = value;
                FirePropertyChanged("DOB");
            }
        }

        /// <summary>
        /// Reads through the DOB property and uses the same year-month-day layout as DOJAsString.
        /// No notification is raised for it when DOB changes.
        /// </summary>
        public string DOBAsString
        {
            get
            {
                return DOB.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Because FirePropertyChanged assigns Age through this setter, each DOB change with a
        /// handler attached is followed by an "Age" notification.
        /// </summary>
        public int Age
        {
            get
            {
                return age;
            }

            set
            {
                age = value;
                FirePropertyChanged("Age");
            }
        }

        /// <summary>
        /// A null assigned here is replaced after its notification by writing the field directly,
        /// so no second "Gender" event follows.
        /// </summary>
        public CommonMstData Gender
        {
            get
            {
                return gender;
            }

            set
            {
                gender = value;
                FirePropertyChanged("Gender");
            }
        }

        /// <summary>
        /// Father, Guardian, Mother and Profession are independent strings; nothing here requires
        /// any of them to be filled.
        /// </summary>
        public string Father
        {
            get
            {
                return father;
            }

            set
            {
                father = value;
                FirePropertyChanged("Father");
            }
        }

        public string Guardian
        {
            get
            {
                return guardian;
            }

            set
            {
                guardian = value;
                FirePropertyChanged("Guardian");
            }
        }

        public string Mother
        {
            get
            {
                return mother;
            }

            set
            {
                mother = value;
                FirePropertyChanged("Mother");
            }
        }

        public string Profession
        {
            get
            {
                return profession;
            }

            set
            {
                profession = value;
                FirePropertyChanged("Profession");
            }
        }

        public string BloodGroup
        {
            get
            {
                return bloodGroup;
            }

            set
            {
                bloodGroup = value;
                FirePropertyChanged("BloodGroup");
            }
        }

        public string IdentityMark1
        {
            get
            {
                return identityMark1;
            }

            set
            {
                identityMark1 = value;
                FirePropertyChanged("IdentityMark1");
            }
        }

        public string IdentityMark2
        {
            get
            {
                return identityMark2;
            }

            set
            {
                identityMark2 = value;
                FirePropertyChanged("IdentityMark2");
            }
        }

        public string Document1
        {
            get
            {
                return document1;
            }

            set
            {
                document1 = value;
                FirePropertyChanged("Document1");
            }
        }

        public string Document2
        {
            get
            {
                return document2;
            }

            set
            {
                document2 = value;
                FirePropertyChanged("Document2");
            }
        }

        /// <summary>
        /// No unit is fixed by this class for Height or Weight.
        /// </summary>
        public decimal Height
        {
            get
            {
                return height;
            }

            set
            {
                height = value;
                FirePropertyChanged("Height");
            }
        }

        public decimal Weight
        {
            get
            {
                return weight;
            }

            set
            {
                weight = value;
                FirePropertyChanged("Weight");
            }
        }

        public string MotherTongue
        {
            get
            {
                return motherTongue;
            }

            set
            {
                motherTongue = value;
                FirePropertyChanged("MotherTongue");
            }
        }

        public string Sibblings
        {
            get
            {
                return sibblings;
            }

            set
            {
                sibblings = value;
                FirePropertyChanged("Sibblings");
            }
        }

        public string Nationality
        {
            get
            {
                return nationality;
            }

            set
            {
                nationality = value;
                FirePropertyChanged("Nationality");
            }
        }

        /// <summary>
        /// A null assigned here is replaced through this same setter, so listeners get a second
        /// "Caste" notification carrying the empty CommonMstData.
        /// </summary>
        public CommonMstData Caste
        {
            get
            {
                return caste;
            }

            set
            {
                caste = value;
                FirePropertyChanged("Caste");
            }
        }

        /// <summary>
        /// Address lines, city, state, country and PIN are separate free-text fields with no format
        /// check.
        /// </summary>
        public string Address1
        {
            get
            {
                return address1;
            }

            set
            {
                address1 = value;
                FirePropertyChanged("Address1");
            }
        }

        public string Address2
        {
            get
            {
                return address2;
            }

            set
            {
                address2 = value;
                FirePropertyChanged("Address2");
            }
        }

        public string Address3
        {
            get
            {
                return address3;
            }

            set
            {
                address3 = value;
                FirePropertyChanged("Address3");
            }
        }

        public string City
        {
            get
            {
                return city;
            }

            set
            {
                city = value;
                FirePropertyChanged("City");
            }
        }

        public string State
        {
            get
            {
                return state;
            }

            set
            {
                state = value;
                FirePropertyChanged("State");
            }
        }

        public string Country
        {
            get
            {
                return country;
            }

            set
            {
                country = value;
                FirePropertyChanged("Country");
            }
        }

        public string PIN
        {
            get
            {
                return pin;
            }

            set
            {
                pin = value;
                FirePropertyChanged("PIN");
            }
        }

        public string MobileNo
        {
            get
            {
                return mobileNo;
            }

            set
            {
                mobileNo = value;
                FirePropertyChanged("MobileNo");
            }
        }

        public string Email
        {
            get
            {
                return email;
            }

            set
            {
                email = value;
                FirePropertyChanged("Email");
            }
        }

        /// <summary>
        /// Identity and certificate numbers are kept as strings, so leading zeros and any
        /// separators survive as entered.
        /// </summary>
        public string AadharCardNo
        {
            get
            {
                return aadharCardNo;
            }

            set
            {
                aadharCardNo = value;
                FirePropertyChanged("AadharCardNo");
            }
        }

        public string CertificateNo
        {
            get
            {
                return certificateNo;
            }

            set
            {
                certificateNo = value;
                FirePropertyChanged("CertificateNo");
            }
        }

        public string IncomeCertificateNo
        {
            get
            {
                return incomeCertificateNo;
            }

            set
            {
                incomeCertificateNo = value;
                FirePropertyChanged("IncomeCertificateNo");
            }
        }

        public decimal MarksInEnglish
        {
            get
            {
                return marksInEnglish;
            }

            set
            {
                marksInEnglish = value;
                FirePropertyChanged("MarksInEnglish");
            }
        }

        public string NameOfCollege
        {
            get
            {
                return nameOfCollege;
            }

            set
            {
                nameOfCollege = value;
                FirePropertyChanged("NameOfCollege");
            }
        }

        public string PreviousClass
        {
            get
            {
                return previousClass;
            }

            set
            {
                previousClass = value;
                FirePropertyChanged("PreviousClass");
            }
        }

        /// <summary>
        /// Stored as given; nothing in this class derives it from the other marks.
        /// </summary>
        public decimal MarksPercentage
        {
            get
            {
                return marksPercentage;
            }

            set
            {
                marksPercentage = value;
                FirePropertyChanged("MarksPercentage");
            }
        }

        public string PassedInOneAttempt
        {
            get
            {
                return passedInOneAttempt;
            }

            set
            {
                passedInOneAttempt = value;
                FirePropertyChanged("PassedInOneAttempt");
            }
        }

        public string MartialStatus
        {
            get
            {
                return martialStatus;
            }

            set
            {
                martialStatus = value;
                FirePropertyChanged("MartialStatus");
            }
        }

        public string AnnualIncome
        {
            get
            {
                return annualIncome;
            }

            set
            {
                annualIncome = value;
                FirePropertyChanged("AnnualIncome");
            }
        }

        public string TestHTNo
        {
            get
            {
                return testHTNo;
            }

            set
            {
                testHTNo = value;
                FirePropertyChanged("TestHTNo");
            }
        }

        public string MarksinEntranceTest
        {
            get
            {
                return marksinEntranceTest;
            }

            set
            {
                marksinEntranceTest = value;
                FirePropertyChanged("MarksinEntranceTest");
            }
        }

        public string ExtraActivity
        {
            get
            {
                return extraActivity;
            }

            set
            {
                extraActivity = value;
                FirePropertyChanged("ExtraActivity");
            }
        }

        public string GamesAndSports
        {
            get
            {
                return gamesAndSports;
            }

            set
            {
                gamesAndSports = value;
                FirePropertyChanged("GamesAndSports");
            }
        }

        public string SSCHTNo
        {
            get
            {
                return sSCHTNo;
            }

            set
            {
                sSCHTNo = value;
                FirePropertyChanged("SSCHTNo");
            }
        }

        public string InterHTNo
        {
            get
            {
                return interHTNo;
            }

            set
            {
                interHTNo = value;
                FirePropertyChanged("InterHTNo");
            }
        }

        public string QualifyingExam
        {
            get
            {
                return qualifyingExam;
            }

            set
            {
                qualifyingExam = value;
                FirePropertyChanged("QualifyingExam");
            }
        }

        public string PreviousGroup
        {
            get
            {
                return previousGroup;
            }

            set
            {
                previousGroup = value;
                FirePropertyChanged("PreviousGroup");
            }
        }

        public string Medium
        {
            get
            {
                return medium;
            }

            set
            {
                medium = value;
                FirePropertyChanged("Medium");
            }
        }

        /// <summary>
        /// Leaves every field at its declared default.
        /// </summary>
        public StudentGeneralInfoData()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Notifies only when a handler is attached and the name is non-empty, and runs the
        /// follow-up steps after listeners have already seen the new value. Only one branch below
        /// can match per call.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName == "Gender")
                {
                    // Writes the field rather than the property, so this replacement is silent.
                    if (this.gender == null)
                        this.gender = new CommonMstData();

                }
                else if (propertyName == "Caste")
                {
                    // Going through Caste re-enters this method once. The second pass finds a
                    // non-null value and stops.
                    if (this.Caste == null)
                        this.Caste = new CommonMstData();
                }
                else if (propertyName == "DOB")
                {
                    // Whole years are counted, less one while this year's birthday is still to
                    // come. Born 20 December 2010 and read on 10 January 2024, this gives 13.
                    // Now is local time. A DOB in the future gives
                    // a negative Age. Setting Age here raises its own "Age" notification.
                    DateTime now = System.DateTime.Now;
                    Age = now.Year - dob.Year - ((now.Month < dob.Month || (now.Month == dob.Month && now.Day < dob.Day)) ? 1 : 0);
                }
            }
        }
    }
}
