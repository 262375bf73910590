namespace prinevio.Sources.Res {
    /// <summary>
    ///   Classe de ressource fortement typée, pour la recherche de chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    public partial class AppResources {
        
        /// <summary>
        ///   Information affichées dans la page detailRampe, sous le tableau des abreviations. 
        ///   Line 1: &lt;div class=&quot;pEm-div-text&quot;&gt;
        /// </summary>
        public static string DacMyActivitiesHelpUserISInformationText1 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserISInformationText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Information affichées dans la page detailRampe, sous le tableau des abreviations. 
        ///   Line 2: &lt;div class=&quot;pEm-div-text&quot;&gt;
        /// </summary>
        public static string DacMyActivitiesHelpUserISInformationText2 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserISInformationText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Element déroulant, affichées dans la page detailRampe, en dessous des informations (InformationText). 
        ///   Line 1: &lt;div class=&quot;pEm-div-ligneTableau-titre white&quot;&gt;&lt;p class=&quot;h4-pe &quot;&gt;
        /// </summary>
        public static string DacMyActivitiesHelpUserISExpandableTitle1 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserISExpandableTitle1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Element déroulant, affichées dans la page detailRampe, en dessous des informations (InformationText). 
        ///   Line 2: SubTitle &lt;p class=&quot;h7-pe pEm-marge-top-tiers
        /// </summary>
        public static string DacMyActivitiesHelpUserISExpandableSubTitle1 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserISExpandableSubTitle1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Element déroulant, affichées dans la page detailRampe, en dessous des informations (InformationText). 
        ///   Line 3: &lt;div class=&quot;pEm-marge-top-tiers&quot;&gt;
        /// </summary>
        public static string DacMyActivitiesHelpUserISExpandableText1 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserISExpandableText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Element déroulant, affichées dans la page detailRampe, en dessous des informations (InformationText). 
        ///   Line 4: &lt;div class=&quot;pEm-div-ligneTableau-titre white&quot;&gt;&lt;p class=&quot;h4-pe &quot;&gt;
        /// </summary>
        public static string DacMyActivitiesHelpUserISExpandableTitle2 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserISExpandableTitle2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Element déroulant, affichées dans la page detailRampe, en dessous des informations (InformationText). 
        ///   Line 5: SubTitle &lt;p class=&quot;h7-pe pEm-marge-top-tiers&quot;
        /// </summary>
        public static string DacMyActivitiesHelpUserISExpandableSubTitle2 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserISExpandableSubTitle2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Element déroulant, affichées dans la page detailRampe, en dessous des informations (InformationText). 
        ///   Line 6: &lt;div class=&quot;pEm-marge-top-tiers&quot;&gt;
        /// </summary>
        public static string DacMyActivitiesHelpUserISExpandableText2 {
            get {
                return ResourceManager.GetString("DacMyActivitiesHelpUserISExpandableText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   popup confirmation de suppression d&apos;une situation particulière
        /// </summary>
        public static string EnrichedActualizationDetailDeletePopupTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationDetailDeletePopupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message popup, supprimer une période / un arret
        /// </summary>
        public static string EnrichedActualizationDetailDeletePopupMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationDetailDeletePopupMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libelle du bouton &quot;supprimer&quot;
        /// </summary>
        public static string EnrichedActualizationDetailDeletePopupConfirmButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationDetailDeletePopupConfirmButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libelle du bouton &quot;annuler&quot;
        /// </summary>
        public static string EnrichedActualizationDetailDeletePopupCancelButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationDetailDeletePopupCancelButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Titre du popup d&apos;aide au scan
        /// </summary>
        public static string DocumentScanHelpPopupTitle {
            get {
                return ResourceManager.GetString("DocumentScanHelpPopupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message du popup d&apos;aide au scan
        /// </summary>
        public static string DocumentScanHelpPopupMessage {
            get {
                return ResourceManager.GetString("DocumentScanHelpPopupMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Premier conseil pour un scan de qualité
        /// </summary>
        public static string DocumentScanHelpPopupAdvice1 {
            get {
                return ResourceManager.GetString("DocumentScanHelpPopupAdvice1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Deuxième conseil pour un scan de qualité
        /// </summary>
        public static string DocumentScanHelpPopupAdvice2 {
            get {
                return ResourceManager.GetString("DocumentScanHelpPopupAdvice2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du bouton ok
        /// </summary>
        public static string DocumentScanHelpPopupOkButton {
            get {
                return ResourceManager.GetString("DocumentScanHelpPopupOkButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libelle du bouton de confirmation
        /// </summary>
        public static string EnrichedActualizationDetailStopProcessPopupCancelButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationDetailStopProcessPopupCancelButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message afiché dans le popup d&apos;abandon de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationDetailStopProcessPopupMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationDetailStopProcessPopupMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libelle du bouton d&apos;annulation
        /// </summary>
        public static string EnrichedActualizationDetailStopProcessPopupOkButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationDetailStopProcessPopupOkButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Titre du popup d&apos;abandon de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationDetailStopProcessPopupTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationDetailStopProcessPopupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libelle du bouton &quot;Ok&quot;
        /// </summary>
        public static string EnrichedActualizationMyActivitiesPeriodMaxPeriodPopupOkButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodMaxPeriodPopupOkButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;Texte d&apos;indication de la limite des 10 périodes
        /// </summary>
        public static string EnrichedActualizationMyActivitiesPeriodMaxPeriodPopupMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodMaxPeriodPopupMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte Limite atteinte
        /// </summary>
        public static string EnrichedActualizationMyActivitiesPeriodMaxPeriodPopupTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodMaxPeriodPopupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   &apos;Texte d&apos;indication de la déclaration d&apos;une périodes d&apos;activités
        /// </summary>
        public static string EnrichedActualizationMyActivitiesPeriodAddedConfirmationLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMyActivitiesPeriodAddedConfirmationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé de la première question de l&apos;étape des situations particulières
        /// </summary>
        public static string EnrichedActualizationSpecialSituationsTrainingAndInternshipQuestionLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSpecialSituationsTrainingAndInternshipQuestionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé de la première question de l&apos;étape des situations particulières
        /// </summary>
        public static string EnrichedActualizationSpecialSituationsInternshipQuestionLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSpecialSituationsInternshipQuestionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé de la première question de l&apos;étape des situations particulières
        /// </summary>
        public static string EnrichedActualizationSpecialSituationsTrainingQuestionLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSpecialSituationsTrainingQuestionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé de la première question de l&apos;étape des situations particulières
        /// </summary>
        public static string DacPreloadedTrainingQuestionLabel {
            get {
                return ResourceManager.GetString("DacPreloadedTrainingQuestionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé de la première question de l&apos;étape des situations particulières
        /// </summary>
        public static string EnrichedActualizationSpecialSituationsSickAndMaternityQuestionLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSpecialSituationsSickAndMaternityQuestionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé de la première question de l&apos;étape des situations particulières
        /// </summary>
        public static string EnrichedActualizationSpecialSituationsSickAndPaternityQuestionLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSpecialSituationsSickAndPaternityQuestionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé de la question 1 : situations particulières - question première étape d&apos;actu enrichie
        /// </summary>
        public static string EnrichedActualizationSpecialSituationsDisabilityAndRetirementQuestionLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSpecialSituationsDisabilityAndRetirementQuestionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé de la question 2 : situations particulières - question première étape d&apos;actu enrichie
        /// </summary>
        public static string EnrichedActualizationSpecialSituationsDisabilityQuestionLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSpecialSituationsDisabilityQuestionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PE connait vos formations ?
        /// </summary>
        public static string DacPreloadedTrainingsHeaderLabel {
            get {
                return ResourceManager.GetString("DacPreloadedTrainingsHeaderLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PE connait vos formations ?
        /// </summary>
        public static string DacPreloadedTrainingKnownByPEStatusLabel {
            get {
                return ResourceManager.GetString("DacPreloadedTrainingKnownByPEStatusLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PE connait vos formations ?
        /// </summary>
        public static string DacPreloadedTrainingContestedStatusLabel {
            get {
                return ResourceManager.GetString("DacPreloadedTrainingContestedStatusLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Titre du popup de contestation de formation préchargée
        /// </summary>
        public static string DacPreloadedTrainingContestationPopupTitle {
            get {
                return ResourceManager.GetString("DacPreloadedTrainingContestationPopupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message du popup de contestation de formation préchargée
        /// </summary>
        public static string DacPreloadedTrainingContestationPopupMessage {
            get {
                return ResourceManager.GetString("DacPreloadedTrainingContestationPopupMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label de l&apos;action principale du popup de contestation de formation préchargées
        /// </summary>
        public static string DacPreloadedTrainingContestationPopupMainActionLabel {
            get {
                return ResourceManager.GetString("DacPreloadedTrainingContestationPopupMainActionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Bouton pour modifier les informations renseignées à l&apos;étape résumé des situations particulières dans le DAC
        /// </summary>
        public static string DacPreloadedTrainingStep3ModifyLabel {
            get {
                return ResourceManager.GetString("DacPreloadedTrainingStep3ModifyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libelle du titre de la popup d&apos;informations de contexte lorsque certaines informations sont incohérentes
        /// </summary>
        public static string EnrichedActualizationIncoherencesPageTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationIncoherencesPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message d&apos;information contextuelle dans la popup de cohérence des informations
        /// </summary>
        public static string EnrichedActualizationIncoherencesHeaderMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationIncoherencesHeaderMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé du bouton de confirmation dans la popup de cohérence des informations
        /// </summary>
        public static string EnrichedActualizationIncoherencesConfirmButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationIncoherencesConfirmButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé du bouton de modification dans la popup de cohérence des informations
        /// </summary>
        public static string EnrichedActualizationIncoherencesModifyButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationIncoherencesModifyButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Continuer
        /// </summary>
        public static string EnrichedActualizationSpecialSituationsContinueButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSpecialSituationsContinueButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Envoie de votre actualisation enrichie en cours, veuillez patienter...
        /// </summary>
        public static string EnrichedActualizationSaveLoadingMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationSaveLoadingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   sous titre de la page formation de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationTrainingPageSubTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingPageSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   sous titre de la page stage de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationInternshipPageSubTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationInternshipPageSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Titre de la éprisse d&apos;ajouter une nouvelle situation particulière
        /// </summary>
        public static string EnrichedActualizationSpecialSituationsAddSituationTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationSpecialSituationsAddSituationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Titre de la éprisse d&apos;éditer une situation particulière existante
        /// </summary>
        public static string EnrichedActualizationSpecialSituationsEditSituationTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationSpecialSituationsEditSituationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du champs date de début - besoin en formation/suivi de stage dans l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationTrainingAndInternshipStartDateLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingAndInternshipStartDateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   placeholder du champ date de début, afficher s&apos;il n&apos;y a pas de valeur renseigné
        /// </summary>
        public static string EnrichedActualizationTrainingAndInternshipStartDatePlaceholder {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingAndInternshipStartDatePlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du champs date de fin - besoin en formation/suivi de stage dans l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationTrainingAndInternshipEndDateLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingAndInternshipEndDateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Placeholder du champ date de fin - besoin en formation/suivi de stage dans l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationTrainingAndInternshipEndDatePlaceholder {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingAndInternshipEndDatePlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Accessibilité du bouton d&apos;effacement des champs date dans l&apos;actualisation enrichie, besoin en formation/suivi de stage
        /// </summary>
        public static string EnrichedActualizationTrainingAndInternshipClearDateButtonAccessible {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingAndInternshipClearDateButtonAccessible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du champ texte name : nom de l&apos;entreprise ,etc. dansl&apos;actualisation enrichie, besoin de suivi de stage
        /// </summary>
        public static string EnrichedActualizationInternshipNameLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationInternshipNameLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du champ texte name : nom de l&apos;entreprise ,etc. dansl&apos;actualisation enrichie, besoin de formation
        /// </summary>
        public static string EnrichedActualizationTrainingNameLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingNameLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du bouton de validation pour l&apos;ajout dans l&apos;actualisation enrichie, besoin de formation/suivi de stage
        /// </summary>
        public static string EnrichedActualizationTrainingAndInternshipValidationButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingAndInternshipValidationButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du bouton d&apos;annulation pour l&apos;ajout dans l&apos;actualisation enrichie, besoin de formation/suivi de stage
        /// </summary>
        public static string EnrichedActualizationTrainingAndInternshipCancelButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingAndInternshipCancelButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du bouton de modification de la ligne dans l&apos;actualisation enrichie, besoin de formation/suivi de stage
        /// </summary>
        public static string EnrichedActualizationTrainingAndInternshipEditButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingAndInternshipEditButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du bouton de suppression de la ligne dans l&apos;actualisation enrichie, besoin de formation/suivi de stage
        /// </summary>
        public static string EnrichedActualizationTrainingAndInternshipDeleteButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingAndInternshipDeleteButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message d&apos;erreur si le format du champ nom est incorrect, dans l&apos;actualisation enrichie / besoin de formation/suivi de stage
        /// </summary>
        public static string EnrichedActualizationTrainingAndInternshipNameBadFormatMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingAndInternshipNameBadFormatMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message d&apos;erreur si la date de début obligatoire, dans l&apos;actualisation enrichie / besoin de formation/suivi de stage
        /// </summary>
        public static string EnrichedActualizationTrainingAndInternshipStartDateMandatoryMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingAndInternshipStartDateMandatoryMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message d&apos;erreur si la date de fin obligatoire, dans l&apos;actualisation enrichie / besoin de formation/suivi de stage
        /// </summary>
        public static string EnrichedActualizationTrainingAndInternshipEndDateMandatoryMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingAndInternshipEndDateMandatoryMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message d&apos;erreur si la date de début est hors période autorisé (antériorité max ou date de fin), dans l&apos;actualisation enrichie / besoin de formation/suivi de stage
        /// </summary>
        public static string EnrichedActualizationTrainingAndInternshipStartDateMinMaxMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingAndInternshipStartDateMinMaxMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message d&apos;erreur si la date de fin est hors période autorisé (antériorité max ou date de début), dans l&apos;actualisation enrichie / besoin de formation/suivi de stage
        /// </summary>
        public static string EnrichedActualizationTrainingAndInternshipEndDateMinMaxMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingAndInternshipEndDateMinMaxMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du lien &quot;Ajouter une formation&quot; de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationAddTrainingButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationAddTrainingButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du lien &quot;Ajouter un stage&quot; de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationAddInternshipButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationAddInternshipButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du lien &quot;Ajouter une formation ou un suivi de stage&quot; de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationAddTrainingOrInternshipButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationAddTrainingOrInternshipButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   sous titre de la page arret maladie-maternité de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationSickLeavePageSubTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickLeavePageSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Title of the page for sick leave for male users in the Enriched Actualization.
        /// </summary>
        public static string EnrichedActualisationSickLeaveMalePageSubTitle {
            get {
                return ResourceManager.GetString("EnrichedActualisationSickLeaveMalePageSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label pour la date de début dans le formulaires d&apos;AN pour un arrêt paternité/maladie.
        /// </summary>
        public static string EnrichedActualizationSickAndPaternityLeaveStartDateLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickAndPaternityLeaveStartDateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Placeholder pour la date de début dans le formulaires d&apos;AN pour un arrêt paternité/maladie.
        /// </summary>
        public static string EnrichedActualizationSickAndPaternityLeaveStartDatePlaceholder {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickAndPaternityLeaveStartDatePlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label pour le champ de date de fin dans le formulaire d&apos;ajout d&apos;un arrêt paternité/maladie pour l&apos;AN.
        /// </summary>
        public static string EnrichedActualizationSickAndPaternityLeaveEndDateLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickAndPaternityLeaveEndDateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Placeholder pour le champ de date de fin dans le formulaires d&apos;AN pour un arrêt paternité/maladie.
        /// </summary>
        public static string EnrichedActualizationSickAndPaternityLeaveEndDatePlaceholder {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickAndPaternityLeaveEndDatePlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label pour l&apos;action d&apos;effacer la date en cours de saisie dans le formulaires d&apos;AN pour un arrêt paternité/maladie.
        /// </summary>
        public static string EnrichedActualizationSickAndPaternityLeaveClearDateButtonAccessible {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickAndPaternityLeaveClearDateButtonAccessible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label pour le bouton de validation du formulaire d&apos;ajout d&apos;un arrêt paternité/maladie dans l&apos;AN.
        /// </summary>
        public static string EnrichedActualizationSickAndPaternityLeaveValidationButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickAndPaternityLeaveValidationButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label pour le bouton d&apos;annulation d&apos;ajout d&apos;un arrêt paternité/maladie dans l&apos;AN.
        /// </summary>
        public static string EnrichedActualizationSickAndPaternityLeaveCancelButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickAndPaternityLeaveCancelButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label pour le bouton de modification d&apos;un arrêt paternité/maladie dans l&apos;AN.
        /// </summary>
        public static string EnrichedActualizationSickAndPaternityLeaveEditButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickAndPaternityLeaveEditButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label pour le bouton de suppression d&apos;un arrêt paternité/maladie dans l&apos;AN.
        /// </summary>
        public static string EnrichedActualizationSickAndPaternityLeaveDeleteButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickAndPaternityLeaveDeleteButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Message d&apos;erreur si la date de début de l&apos;arrêt maladie/maternité est obligatoire
        /// </summary>
        public static string EnrichedActualizationSickAndBirthLeaveStartDateMandatoryMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickAndBirthLeaveStartDateMandatoryMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message d&apos;erreur si la date de fin de l&apos;arrêt maladie/maternité est obligatoire
        /// </summary>
        public static string EnrichedActualizationSickAndBirthLeaveEndDateMandatoryMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickAndBirthLeaveEndDateMandatoryMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Message d&apos;erreur si la date de début de l&apos;arrêt maladie/maternité n&apos;est pas dans les bornes max
        /// </summary>
        public static string EnrichedActualizationSickAndBirthLeaveStartDateMinMaxMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickAndBirthLeaveStartDateMinMaxMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Message d&apos;erreur si la date de fin de l&apos;arrêt maladie/maternité n&apos;est pas dans les bornes max
        /// </summary>
        public static string EnrichedActualizationSickAndBirthLeaveEndDateMinMaxMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickAndBirthLeaveEndDateMinMaxMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message d&apos;erreur si le début de la maternité est hors période autorisée
        /// </summary>
        public static string EnrichedActualizationMaternityDateMinMaxMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaternityDateMinMaxMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Titre de l&apos;ActionSheetBox de sélection Formation/ Stage.
        /// </summary>
        public static string EnrichedActualizationSelectTrainingOrInternshipActionSheetTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationSelectTrainingOrInternshipActionSheetTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   sous titre de la page arret maternité de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationMaternityLeaveSubTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaternityLeaveSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du champs date de début - arrêt de travail dans l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationSituationStartDateFieldLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSituationStartDateFieldLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   placeholder du champ date de début d&apos;arrêt de travail, afficher s&apos;il n&apos;y a pas de valeur renseigné
        /// </summary>
        public static string EnrichedActualizationSituationStartDateFieldPlaceholder {
            get {
                return ResourceManager.GetString("EnrichedActualizationSituationStartDateFieldPlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Accessibilité du bouton d&apos;effacement des champs date dans l&apos;actualisation enrichie, arrêt de travail
        /// </summary>
        public static string EnrichedActualizationSituationStartDateClearButtonAccessible {
            get {
                return ResourceManager.GetString("EnrichedActualizationSituationStartDateClearButtonAccessible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du bouton de validation pour l&apos;ajout dans l&apos;actualisation enrichie, arrêt de travail
        /// </summary>
        public static string EnrichedActualizationSituationStartDateValidationButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationSituationStartDateValidationButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du bouton d&apos;annulation pour l&apos;ajout dans l&apos;actualisation enrichie, arrêt de travail
        /// </summary>
        public static string EnrichedActualizationSituationStartDateCancelButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationSituationStartDateCancelButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du bouton de modification de la ligne dans l&apos;actualisation enrichie, arrêt de travail
        /// </summary>
        public static string EnrichedActualizationSituationStartDateEditButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationSituationStartDateEditButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du bouton de suppression de la ligne dans l&apos;actualisation enrichie, arrêt de travail
        /// </summary>
        public static string EnrichedActualizationSituationStartDateDeleteButton {
            get {
                return ResourceManager.GetString("EnrichedActualizationSituationStartDateDeleteButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du lien &quot;Ajouter une formation&quot; dans l&apos;ActionSheetBox de sélection des stages/formations
        /// </summary>
        public static string EnrichedActualizationSelectTrainingButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSelectTrainingButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du lien &quot;Ajouter une formation&quot; dans l&apos;ActionSheetBox de sélection des stages/formations
        /// </summary>
        public static string EnrichedActualizationSelectInternshipButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSelectInternshipButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Titre de l&apos;ActionSheetBox de sélection Formation/ Stage.
        /// </summary>
        public static string EnrichedActualizationSelectSickOrBirthLeaveActionSheetTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationSelectSickOrBirthLeaveActionSheetTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du lien &quot;Ajouter une formation&quot; dans l&apos;ActionSheetBox de sélection des stages/formations
        /// </summary>
        public static string EnrichedActualizationSelectSickLeaveButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSelectSickLeaveButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du lien &quot;Ajouter une formation&quot; dans l&apos;ActionSheetBox de sélection des stages/formations
        /// </summary>
        public static string EnrichedActualizationSelectMaternityLeaveButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSelectMaternityLeaveButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte affiché lors de l&apos;ajout d&apos;une formation lors de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationTrainingDetailText {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingDetailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte affiché lors de l&apos;ajout d&apos;une formation avec date de fin lors de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationTrainingDateText {
            get {
                return ResourceManager.GetString("EnrichedActualizationTrainingDateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte affiché lors de l&apos;ajout d&apos;un stage lors de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationInternshipDetailText {
            get {
                return ResourceManager.GetString("EnrichedActualizationInternshipDetailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte affiché lors de l&apos;ajout d&apos;un stage avec date de fin lors de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationInternshipDateText {
            get {
                return ResourceManager.GetString("EnrichedActualizationInternshipDateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé de la situation particulière, lorsqu&apos;aucune stage ou formation est ajouté.
        /// </summary>
        public static string EnrichedActualizationStepsSpecialSituationsEmptyLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsSpecialSituationsEmptyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé de la situation particulière, lorsqu&apos;au moins une stage ou formation est ajouté.
        /// </summary>
        public static string EnrichedActualizationStepsSpecialSituationsNotEmptyLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationStepsSpecialSituationsNotEmptyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libelle du lien &quot;Ajouter un arrêt de travail maladie / maternité&quot; de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationAddSickAndMaternityButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationAddSickAndMaternityButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label pour ajouter un arrêt maladie/paternité, dans l&apos;AN.
        /// </summary>
        public static string EnrichedActualizationAddSickAndPaternityButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationAddSickAndPaternityButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libelle du lien &quot;Ajouter un arrêt de travail maternité&quot; de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationAddMaternityButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationAddMaternityButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libelle du lien &quot;Ajouter un arrêt de travail maladie&quot; de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationAddSickButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationAddSickButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte affiché lors de l&apos;ajout d&apos;une maternité lors de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationMaternityDetailText {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaternityDetailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte affiché lors de l&apos;ajout d&apos;une maladie maternité lors de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationSickDetailText {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickDetailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte affiché lors de l&apos;ajout d&apos;une maladie lors de l&apos;actualisation enrichie pour un homme
        /// </summary>
        public static string EnrichedActualizationSickMaleDetailText {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickMaleDetailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte affiché lors de l&apos;ajout d&apos;une maternité avec date de fin lors de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationSickDateText {
            get {
                return ResourceManager.GetString("EnrichedActualizationSickDateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte affiché lors de l&apos;ajout d&apos;une maladie maternité avec date de fin lors de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationMaternityDateText {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaternityDateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte pour l&apos;accessibilité du bouton &apos;modifier&apos; un arrêt de travail maladie/maternité.
        /// </summary>
        public static string EnrichedActualizationEditAccessibilityName {
            get {
                return ResourceManager.GetString("EnrichedActualizationEditAccessibilityName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label pour le bouton d&apos;ajout des arrêts invalidité ou retraite
        /// </summary>
        public static string EnrichedActualizationAddDisabilityAndRetirementButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationAddDisabilityAndRetirementButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label pour le bouton d&apos;ajout d&apos;un arrêt invalidité
        /// </summary>
        public static string EnrichedActualizationAddDisabilityButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationAddDisabilityButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label pour le bouton d&apos;ajout d&apos;un arrêt retraite
        /// </summary>
        public static string EnrichedActualizationAddRetirementButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationAddRetirementButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte affiché lors de l&apos;ajout d&apos;un arrêt invalidité lors de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationDisabilityDetailText {
            get {
                return ResourceManager.GetString("EnrichedActualizationDisabilityDetailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte affiché lors de l&apos;ajout d&apos;un arrêt retraite lors de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationRetirementDetailText {
            get {
                return ResourceManager.GetString("EnrichedActualizationRetirementDetailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte affiché lors de l&apos;ajout d&apos;un arrêt invalidité avec date de fin lors de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationDisabilityDateText {
            get {
                return ResourceManager.GetString("EnrichedActualizationDisabilityDateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte affiché lors de l&apos;ajout d&apos;''un arrêt retraite avec date de fin lors de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationRetirementDateText {
            get {
                return ResourceManager.GetString("EnrichedActualizationRetirementDateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Titre de l&apos;ActionSheetBox de sélection des arrêts maladie/maternité.
        /// </summary>
        public static string EnrichedActualizationSelectDisabilityOrRetirementActionSheetTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationSelectDisabilityOrRetirementActionSheetTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label pour le bouton d&apos;ajout des arrêts maladie/maternité dans l&apos;ActionSheetBox de sélection des arrêt disabilité/retraite.
        /// </summary>
        public static string EnrichedActualizationSelectDisabilityButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSelectDisabilityButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label pour le bouton d&apos;ajout des arrêts maladie/maternité dans l&apos;ActionSheetBox de sélection des arrêt disabilité/retraite.
        /// </summary>
        public static string EnrichedActualizationSelectRetirementButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSelectRetirementButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   sous titre de la page arret invalidité de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationDisabilityPageSubTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationDisabilityPageSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   sous titre de la page arret invalidité de l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationRetirementPageSubTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationRetirementPageSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label pour l&apos;erreur d&apos;invalidité ou retraite lorsque la date de début n&apos;est pas renseignée
        /// </summary>
        public static string EnrichedActualizationDisabilityAndRetirementStartDateMandatoryMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationDisabilityAndRetirementStartDateMandatoryMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message d&apos;erreur si la date d&apos;arrêt d&apos;invalidité ou retraite est hors période autorisée
        /// </summary>
        public static string EnrichedActualizationDisabilityAndRetirementDateMinMaxMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationDisabilityAndRetirementDateMinMaxMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label de la question d&apos;actualisation enrichie : Maintien de l&apos;inscription
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationQuestionLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationQuestionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libelle du bouton de continue de la page &quot;Maintien inscription&quot; - de l&apos;AE
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationContinueButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationContinueButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du champs date d&apos;arrêt de travail dans l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationDateFieldLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationDateFieldLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Placeholder du champ date d&apos;arrêt de travail, afficher s&apos;il n&apos;y a pas de valeur renseigné
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationDateFieldPlaceholder {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationDateFieldPlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Accessibilité du bouton d&apos;effacement des champs date d&apos;arrêt de travail dans l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationDateClearButtonAccessible {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationDateClearButtonAccessible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label du champs pour la raison de l&apos;arrêt dans l&apos;actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationReasonFieldLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationReasonFieldLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label de placeholder du champs pour la raison de l&apos;arrêt
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationReasonPlaceHolder {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationReasonPlaceHolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé pour une personne revenant de maladie/maternité/arrêt travail
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationReasonReturnToWork {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationReasonReturnToWork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé pour une personne revenant d&apos;une retraite
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationReasonRetirement {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationReasonRetirement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé pour une autre situation/raison
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationReasonOther {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationReasonOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message d&apos;erreur si le motif de cessation des droits est vide
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationReasonMandatoryMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationReasonMandatoryMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message d&apos;erreur si aucune date n&apos;est sélectionnée pour l&apos;arrêt de travail
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationDateMandatoryMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationDateMandatoryMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message d&apos;erreur si la date de &apos;l&apos;arrêt de travail dépasse les limites autorisées
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationDateMinMaxMessage {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationDateMinMaxMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Texte informatif fix de la page Actualisation enrichie -  page maintient inscription - radio button maintient inscription
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationLegalInformationsText {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationLegalInformationsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Titre informatif fix de la page Actualisation enrichie -  page maintient inscription - radio button maintient inscription
        /// </summary>
        public static string EnrichedActualizationMaintainRegistrationLegalInformationsTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationMaintainRegistrationLegalInformationsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label periode de la page summary des déclarations
        /// </summary>
        public static string EnrichedActualizationSummaryDeclarationPeriodLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryDeclarationPeriodLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label replier/déplier du bouton- Afficher plus/ afficher moins de la page summaryPage
        /// </summary>
        public static string EnrichedActualizationSummaryContinueButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryContinueButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Label de continue lors de la modif d&apos;une situation particulière lors d&apos;une actualisation enrichie
        /// </summary>
        public static string EnrichedActualizationEditContinueButtonLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationEditContinueButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Libellé pour l&apos;étape mes activité pendant la période - summary / dac
        /// </summary>
        public static string EnrichedActualizationSummaryMyActivitiesStepTitle {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryMyActivitiesStepTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Répond oui à mes activités pendant la période - Libellé pour l&apos;étape mes activité pendant la période - summary / dac
        /// </summary>
        public static string EnrichedActualizationSummaryMyActivitiesAnswerYesLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryMyActivitiesAnswerYesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Répond non à mes activités pendant la période - Libellé pour l&apos;étape mes activité pendant la période - summary / dac
        /// </summary>
        public static string EnrichedActualizationSummaryMyActivitiesAnswerNoLabel {
            get {
                return ResourceManager.GetString("EnrichedActualizationSummaryMyActivitiesAnswerNoLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Titre de l&apos;étape de contestation des formations préchargée dans le résumé du DAC
        /// </summary>
        public static string DacSummaryPreloadedContestedActivitiesTitleLabel {
            get {
                return ResourceManager.GetString("DacSummaryPreloadedContestedActivitiesTitleLabel", resourceCulture);
            }
        }
    }
}
