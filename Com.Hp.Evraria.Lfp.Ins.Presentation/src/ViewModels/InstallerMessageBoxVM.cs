namespace Com.Hp.Evraria.Lfp.Ins.Presentation.ViewModels
{
    using System;
    using System.Windows.Input;
    using Com.Hp.Evraria.Lfp.Ins.Infrastructure.Application;
    using Com.Hp.Evraria.Lfp.Ins.Model.AppSettings;
    using Com.Hp.Evraria.Lfp.Ins.Presentation.Enumerators;

    /// <summary>
    /// ViewModel for Installer Message Box.
    /// </summary>
    public class InstallerMessageBoxVM : ViewModelBase
    {
        /// <summary>
        /// These defaults apply when the parameterless constructor is used and
        /// LoadComponentsMessageBox is never called: an Info message with empty text.
        /// </summary>
        private string windowTitle = string.Empty;
        private string message = string.Empty;
        private HPDIIMessageBoxType messageType = HPDIIMessageBoxType.Info;
        /// <summary>
        /// Each flag is only ever set to true, never reset, so an instance reports the first button
        /// pressed and should not be reused for another dialog.
        /// </summary>
        private bool yesClicked;
        private bool okeyClicked;
        private bool closeClicked;
        private RelayCommand yesCommand;
        private RelayCommand okayCommand;
        private RelayCommand closeCommand;
        /// <summary>
        /// Until the button type is set, this holds the enum's default value, which decides which
        /// of the IsButtonType flags is true.
        /// </summary>
        private HPDIIButtonBoxType buttonType;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallerMessageBoxVM"/> class.
        /// </summary>
        public InstallerMessageBoxVM()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallerMessageBoxVM"/> class.
        /// </summary>
        /// <param name="message">The message to manage.</param>
        /// <param name="title">The title of the message box.</param>
        /// <param name="type">The type of message box.</param>
        /// <param name="buttonType">The type of buttons in the message box.</param>
        public InstallerMessageBoxVM(string message, string title, HPDIIMessageBoxType type, HPDIIButtonBoxType buttonType)
        {
            this.windowTitle = title;
            this.message = message;
            this.messageType = type;
            this.buttonType = buttonType;
        }

        /// <summary>
        /// Defines the event to notify the window to close.
        /// </summary>
        public event EventHandler<EventArgs> CloseMessageBoxForm;

        /// <summary>
        /// Gets the text of the window to show at the end of the user control text.
        /// </summary>
        public string FormTitle
        {
            get { return this.windowTitle; }
        }

        /// <summary>
        /// Gets a value indicating whether User selected Yes (Only valid for Confirm message box
        /// and not Message box).
        /// </summary>
        public bool Yes
        {
            get { return this.yesClicked; }
        }

        /// <summary>
        /// Gets a value indicating whether User selected No (Only valid for Confirm message box
        /// and not Message box).
        /// </summary>
        public bool No
        {
            // No is just the inverse of Yes, so closing the window without pressing any button
            // also reads as No.
            get { return !this.yesClicked; }
        }

        /// <summary>
        /// Gets a value indicating whether User selected OK (Only valid for Message box
        /// and not Confirm message box).
        /// </summary>
        public bool Ok
        {
            get { return this.okeyClicked; }
        }

        /// <summary>
        /// Gets a value indicating whether User selected Close (Only valid for Message box
        /// and not Confirm message box).
        /// </summary>
        public bool Close
        {
            // This is true only when the close command ran; closing the window any other way
            // leaves it false.
            get { return this.closeClicked; }
        }

        /// <summary>
        /// Gets a value indicating whether the message box is type Ok (Ok button).
        /// </summary>
        public bool IsButtonTypeOk
        {
            get { return this.ButtonBoxType == HPDIIButtonBoxType.Ok; }
        }

        /// <summary>
        /// Gets a value indicating whether the message box is type Close (Close button).
        /// </summary>
        public bool IsButtonTypeClose
        {
            get { return this.ButtonBoxType == HPDIIButtonBoxType.Close; }
        }

        /// <summary>
        /// Gets a value indicating whether the message box is type Yes/No (Two buttons Yes and No, and
        /// a X button to close the form. If the form is closed whithout select an option, the
        /// condition will not meet and esentialy means user does not want to continue the action).
        /// </summary>
        public bool IsButtonTypeYesNo
        {
            get { return this.ButtonBoxType == HPDIIButtonBoxType.YesNo; }
        }

        /// <summary>
        /// Gets a value indicating whether the message box is type YesCancel (Two buttons Yes and
        /// Cancel. If the form is closed whithout select an option, the condition will not meet
        /// and esentialy means user does not want to continue the action).
        /// </summary>
        public bool IsButtonTypeYesCancel
        {
            get { return this.ButtonBoxType == HPDIIButtonBoxType.YesCancel; }
        }

        /// <summary>
        /// Gets a value indicating whether the message box is type ContinueCancel (Two buttons Continue and
        /// Cancel. If the form is closed whithout select an option, the condition will not meet
        /// and esentialy means user does not want to continue the action).
        /// </summary>
        public bool IsButtonTypeContinueCancel
        {
            get { return this.ButtonBoxType == HPDIIButtonBoxType.ContinueCancel; }
        }

        /// <summary>
        /// Gets the yes command.
        /// </summary>
        /// <value>The yes command.</value>
        public ICommand YesCommand
        {
            get
            {
                // Each command is created lazily and cached, so bindings always receive the same
                // instance.
                if (this.yesCommand == null)
                {
                    this.yesCommand = new RelayCommand(
                        (param) =>
                        {
                            this.CloseWithYes();
                        });
                }

                return this.yesCommand;
            }
        }

        /// <summary>
        /// Gets the okay command.
        /// </summary>
        /// <value>The okay command.</value>
        public ICommand OkayCommand
        {
            get
            {
                if (this.okayCommand == null)
                {
                    this.okayCommand = new RelayCommand(
                        (param) =>
                        {
                            this.CloseWithOk();
                        });
                }

                return this.okayCommand;
            }
        }

        /// <summary>
        /// Gets the close command.
        /// </summary>
        /// <value>The close command.</value>
        public ICommand CloseCommand
        {
            get
            {
                if (this.closeCommand == null)
                {
                    this.closeCommand = new RelayCommand(
                        (param) =>
                        {
                            this.CloseWithClose();
                        });
                }

                return this.closeCommand;
            }
        }

        /// <summary>
        /// Gets title that show message box.
        /// </summary>
        public string WindowTitle
        {
            get { return this.windowTitle; }
        }

        /// <summary>
        /// Gets message that show message box.
        /// </summary>
        public string Message
        {
            get { return this.message; }
        }

        /// <summary>
        /// Gets message box type.
        /// </summary>
        public HPDIIMessageBoxType MessageBoxType
        {
            get { return this.messageType; }
        }

        /// <summary>
        /// Gets button box type.
        /// </summary>
        public HPDIIButtonBoxType ButtonBoxType
        {
            get { return this.buttonType; }
        }

        /// <summary>
        /// Load the required arguments to manage a message box.
        /// </summary>
        /// <param name="messageInfo">Message information.</param>
        /// <param name="title">Title of the message box.</param>
        /// <param name="type">Type information.</param>
        /// <param name="buttonTypeInfo">Button type.</param>
        public void LoadComponentsMessageBox(string messageInfo, string title, HPDIIMessageBoxType type, HPDIIButtonBoxType buttonTypeInfo)
        {
            // This overwrites the values from the constructor, letting one instance made with the
            // parameterless constructor be filled in later.
            this.windowTitle = title;
            this.message = messageInfo;
            this.messageType = type;
            this.buttonType = buttonTypeInfo;
        }

        /// <summary>
        /// Close the window and set to Yes.
        /// </summary>
        protected void CloseWithYes()
        {
            // The flag is set before the close event is raised, so a handler that reads Yes during
            // closing already sees the result.
            this.yesClicked = true;
            this.CloseForm();
        }

        /// <summary>
        /// Close the window and set to OK.
        /// </summary>
        protected void CloseWithOk()
        {
            this.okeyClicked = true;
            this.CloseForm();
        }

        /// <summary>
        /// Close the window and set to Close.
        /// </summary>
        protected void CloseWithClose()
        {
            this.closeClicked = true;
            this.CloseForm();
        }

        /// <summary>
        /// Notify the window to close the form.
        /// </summary>
        protected void CloseForm()
        {
            // If no window has subscribed, nothing happens and the chosen flag stays set. The
            // event is raised with null sender and null arguments, so handlers must not depend on
            // either.
            if (this.CloseMessageBoxForm != null)
            {
                this.CloseMessageBoxForm(null, null);
            }
        }
    }
}
