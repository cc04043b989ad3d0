/*
 * Wraps a text-to-speech engine for a window: it finds and loads the engine library, lists and
 * picks voices, checks licences, speaks text and controls playback. The engine's word and text-end
 * events are wired straight to the window's handlers each time the engine object is created. Voice
 * metadata is loaded once into a cached list, and switching voices copies language, code page,
 * speaker and path details from that list into the current-voice fields. Before speaking, the text
 * may get periods added at line ends, and an index map records which original character each
 * processed position came from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using BriteNia.BabTTSNet;

namespace BriteNia.SpeechCreator
{
    /// <summary>
    /// Class encapsulating Speech engine services.
    /// </summary>
    class SCCore
    {
        internal const string schtroumpfette = "" +
            "\n" +
            "{%%%$@@!@@#/<HASH_PLACEHOLDER_1>/" +
            "<HASH_PLACEHOLDER_2>/" +
            "<HASH_PLACEHOLDER_3>#@@!@@$%%%}";

        /// <summary>
        /// Engine instance; InitTTS replaces it with a new object, so any event wiring lives only
        /// on the current instance.
        /// </summary>
        BabTTS m_tts;
        SCWindow m_window;
        Random m_random;
        /// <summary>
        /// Speed value, starting at 100 and overwritten by the engine's own speed after each voice
        /// change.
        /// </summary>
        int m_currentVelocity;
        string m_currentDirectory;
        string m_currentVoiceName;
        string m_currentLanguageCode;
        int m_currentCodePage;
        string m_currentSpeaker;
        /// <summary>
        /// Maps each position in the text sent to the engine to the position in the caller's
        /// original text; rebuilt on every Speak and emptied by Stopped.
        /// </summary>
        Dictionary<int, int> m_indexMap;
        string m_currentVoiceDirPath;
        string m_currentVoiceDisplay;
        /// <summary>
        /// Null until LoadVoiceData runs; ChangeVoice iterates it, so LoadVoiceData must be called
        /// before any voice change.
        /// </summary>
        List<SCVoiceData> m_voiceDataList;

        public int CurrentVelocity
        {
            get { return m_currentVelocity; }
        }

        public string CurrentDirectory
        {
            get { return m_currentDirectory; }
        }

        public string CurrentVoiceName
        {
            get
            {
                return m_currentVoiceName;
            }
        }

        public string CurrentLanguageCode
        {
            get { return m_currentLanguageCode; }
        }
        
        public int CurrentCodePage
        {
            get { return m_currentCodePage; }
        }

        public string CurrentSpeaker
        {
            get { return m_currentSpeaker; }
        }

        public Dictionary<int, int> IndexMap
        {
            get { return m_indexMap; }
        }

        public string CurrentVoiceDirPath
        {
            get { return m_currentVoiceDirPath; }
        }

        public string CurrentVoiceDisplay
        {
            get { return m_currentVoiceDisplay; }
        }

        /// <summary>
        /// Create engine.
        /// </summary>
        /// <param name="window">Calling window to receive events and to communicate with.</param>
        /// <param name="initError">Error returned</param>
        internal SCCore(SCWindow window, out SCError initError)
        {
            m_window = window;
            // Default speed until a voice is opened.
            m_currentVelocity = 100;
            m_currentDirectory = System.Environment.CurrentDirectory;
            m_random = new Random();

            Helpers.Bundle("<LICENSE_BUNDLE_PLACEHOLDER>");

            // Engine creation failures come back through initError rather than as an exception, so
            // callers must check it.
            initError = InitTTS();
        }

        /// <summary>
        /// Init code specific to TTS engine.
        /// </summary>
        private SCError InitTTS()
        {
            // An empty result from the search falls back to a fixed install path.
            string path = Helpers.FindAcaTTS();      // find the tts dll
            if (path.Length > 0)
                Helpers.AcaTTSPath = path;
            else
                Helpers.AcaTTSPath = "C:\\Program Files (x86)\\BriteNia\\WelderiaTTS\\AcaTts.dll";

            // A failing engine constructor is turned into an SC_BABTTSERROR carrying the exception
            // message.
            try
            {
                m_tts = new BabTTS();
            }
            catch (Exception e)
            {
                return new SCError(SCErrorEnum.SC_BABTTSERROR, e.Message);
            }
            // Only word and text-end events are requested, matching the two handlers subscribed
            // below.
            m_tts.MsgMask = BabTtsMsgMask.BABTTS_EVENT_WORD | BabTtsMsgMask.BABTTS_EVENT_TEXTEND;
            m_tts.OnEnd += m_window.TextEndPlaying;
            m_tts.OnWord += m_window.WordFinishedPlaying;

            return new SCError(SCErrorEnum.SC_NOERROR, "");
        }

        /// <summary>
        /// Loading of voice List and data
        /// to acheive faster loading when instancinating SCWindow.
        /// </summary>
        internal List<SCVoiceData> LoadVoiceData()
        {
            if (m_voiceDataList == null)
            {
                m_voiceDataList = new List<SCVoiceData>();

                // Voices whose info lookup fails are skipped, so the list can be shorter than the
                // engine's voice list.
                string[] voices = m_tts.VoiceList;
                BABTTSINFO2 infoEx;

                foreach (string voice in voices)
                {
                    BabTtsError error = BabTTS.GetVoiceInfoEx(voice, out infoEx);
                    if (error == BabTtsError.E_BABTTS_NOERROR)
                    {
                        SCVoiceData data = new SCVoiceData(infoEx);
                        m_voiceDataList.Add(data);
                    }
                }
            }
            // Sorting runs on every call, cached or not, and the same list instance is returned
            // each time, so callers share it with ChangeVoice.
            m_voiceDataList.Sort();

            return m_voiceDataList;
        }

        /// <summary>
        /// Returns true if licence exists.
        /// </summary>
        internal bool IsVoiceLicensed(string voiceName, bool allowEval)
        {
            BABTTSLICINFO licInfo;

            // Any failure to read the licence counts as unlicensed.
            BabTtsError error = BabTTS.GetVoiceLicense(voiceName, out licInfo);
            if (error != BabTtsError.E_BABTTS_NOERROR)
                return false;

            LicRight right = licInfo.Right;

            // A commercial licence is accepted whatever allowEval says; an evaluation licence only
            // when allowEval is true.
            if (LicRight.LIC_RIGHT_COM == right) //Real license
                return true;

            if (allowEval && LicRight.LIC_RIGHT_EVAL == right) //Evaluation license
                return true;
            
            return false;
        }

        /// <summary>
        /// Return true if voice exists.
        /// </summary>
        internal bool CheckVoice(string voiceName)
        {
            // An empty name is rejected without asking the engine; any other name exists only if
            // the info lookup succeeds.
            if (voiceName == "")
                return false;

            BABTTSINFO2 infoEx;

            BabTtsError error = BabTTS.GetVoiceInfoEx(voiceName, out infoEx);
            if (SCError.isTtsError(error))
                return false;

            return true;
        }

        /// <summary>
        /// Picks the starting voice in this order: the option-file voice if it exists, "" if the
        /// list is empty, a hard-coded preferred voice, the first voice whose language code equals
        /// the UI culture name exactly (for example "fr-FR"), the first "en-US" voice, and finally
        /// voices[0] without checking it.
        /// </summary>
        internal string GetInitialVoice(List<SCVoiceData> voices, string optionFileVoice)
        {
            //Select the voice to start with
            string selectedVoice = optionFileVoice;

            if (CheckVoice(selectedVoice)) 
            {
                return selectedVoice;
            }
            else
            {
                if (voices.Count == 0)
                    return "";

                //Select voice according to UI language
                if (CheckVoice("Heather22k_HQ"))
                {
                    selectedVoice = "Heather22k_HQ";
                }
                else
                {
                    // The match is an exact string compare, so a UI culture of "fr-CA" will not
                    // pick an "fr-FR" voice.
                    CultureInfo uiCulture = CultureInfo.CurrentUICulture;

                    string uiCultureName = uiCulture.Name;
                    foreach (SCVoiceData data in voices)
                    {
                        if (data.VoiceLangCode == uiCultureName && CheckVoice(data.VoiceName))
                        {
                            selectedVoice = data.VoiceName;
                            return selectedVoice;
                        }
                    }

                    //En-US is the default
                    foreach (SCVoiceData data in voices)
                    {
                        if (data.VoiceLangCode == "en-US" && CheckVoice(data.VoiceName))
                        {
                            selectedVoice = data.VoiceName;
                            return selectedVoice;
                        }
                    }

                    //Select first
                    selectedVoice = voices[0].VoiceName;
                }
            }

            return selectedVoice;
        }

        /// <summary>
        /// Change voice.
        /// </summary>
        /// <param name="selectedVoice">New voice.</param>
        internal SCError ChangeVoice(string selectedVoice)
        {

            //*********Reset the component
            m_tts.Reset();

            //********Close component
            BABTTSINFO2 infoEx;

            // The new voice is looked up before anything is closed, so a bad name leaves the
            // current engine open and untouched.
            BabTtsError infoError = BabTTS.GetVoiceInfoEx(selectedVoice, out infoEx);
            if (SCError.isTtsError(infoError))
            {
                return new SCError(SCErrorEnum.SC_VOICEOPENERROR, "");
            }

            // After a successful close the engine object is rebuilt by InitTTS, which recreates it
            // and subscribes the window handlers to the new instance.
            BabTtsError closeError = m_tts.Close();
            if (SCError.isTtsError(closeError))
            {
                return new SCError(SCErrorEnum.SC_BABTTSERROR, closeError.ToString() + "(Close)");
            }

            //********Re-init component
            SCError initError = InitTTS();
            // From here on a failure leaves no voice open, because the old one was already closed.
            if (initError.isError())
            {
                return initError;
            }
           
            //********Open new voice
            BabTtsError openError = m_tts.Open(selectedVoice, BabTtsOpenModes.BABTTS_DEFAULT);
            if (SCError.isTtsError(openError))
            {
                return new SCError(SCErrorEnum.SC_BABTTSERROR, openError.ToString() + "(Open)");
            }

            //********Set parameters
            m_currentVoiceName = selectedVoice;
            // If the voice is not in the cached list, the language, code page, speaker, path and
            // display fields keep the previous voice's values while the name changes.
            foreach (SCVoiceData voice in m_voiceDataList)
            {
                if (voice.VoiceName == selectedVoice)
                {
                    m_currentLanguageCode = voice.VoiceLangCode;
                    m_currentCodePage = voice.CodePage;
                    m_currentSpeaker = voice.Speaker;
                    m_currentVoiceDirPath = voice.VoiceDirPath;
                    m_currentVoiceDisplay = voice.VoiceDisplay;
                    break;
                }    
            }

            // Any speed set earlier through SetNewVelocity is replaced by the new voice's speed.
            m_currentVelocity = m_tts.Speed; // reinitialize the velocity to the value of the new voice.

            return new SCError(SCErrorEnum.SC_NOERROR, "");           
        }

        /// <summary>
        /// Speak output.
        /// </summary>
        /// <param name="textToSpeak">Text to speak.</param>
        /// <param name="useTaggedText">Use tags in input test.</param>
        /// <param name="automaticHeadingDetection">automaticHeadingDetection.</param>
        internal SCError Speak(string textToSpeak, bool useTaggedText, bool automaticHeadingDetection)
        {
            // Speech is asynchronous; completion is reported through the OnEnd and OnWord events
            // wired in InitTTS.
            BabTtsSpeakFlags spkFlags = BabTtsSpeakFlags.BABTTS_ASYNC | BabTtsSpeakFlags.BABTTS_ENABLEEVENTS;

            if (useTaggedText)
            {
                spkFlags = spkFlags | BabTtsSpeakFlags.BABTTS_TAG_SAPI;
            }

            string processedText;
            if (automaticHeadingDetection)
            {
                // AppendPeriods fills m_indexMap directly through its out parameter.
                processedText = AppendPeriods(textToSpeak, out m_indexMap, useTaggedText);
            }
            else
            {
                // Without heading detection the text is unchanged, so the map is the identity.
                InitIndexMap(textToSpeak);
                processedText = textToSpeak;
            }

            // The swap is one character for one character, so positions in the index map stay
            // valid.
            processedText = processedText.Replace('\n', '\r');

            BabTtsError speakError = m_tts.Speak(processedText, spkFlags);
            if (SCError.isTtsError(speakError))
            {
                return new SCError(SCErrorEnum.SC_SPEAKERROR, speakError.ToString());
            }

            return new SCError(SCErrorEnum.SC_NOERROR, "");
        }

        /// <summary>
        /// Creates basic index map which will represent identity between indexes in input string and index map.
        /// </summary>
        /// <param name="textToSpeak">Input string</param>
        private void InitIndexMap(string textToSpeak)
        {
            // For "abc" the map is {0:0, 1:1, 2:2}; empty text gives an empty map.
            m_indexMap = new Dictionary<int, int>();

            for (int i = 0; i < textToSpeak.Length; ++i)
            {
                m_indexMap.Add(i, i);
            }
        }

        /// <summary>
        /// Append periods to all lines which do not end with punctuation
        /// (aimed at detecting headings and preventing junction with next sentence)
        /// </summary>
        /// <param name="textToSpeak">Input string</param>
        /// <returns>Processed string</returns>
        private string AppendPeriods(string textToSpeak, out Dictionary<int, int> indexMap, bool useTaggedText)
        {
            // Trace for "Title\nText": "Title" maps 0-4 to 0-4; at '\n' (j=5) the map gets 5→5,
            // the added '.' gets 6→5 and i reaches 7; "Text" maps 7-10 to 6-9, and a final '\n' is
            // appended unmapped. The result is "Title.\nText\n".
            StringBuilder result = new StringBuilder();

            //index in processed string (with replacements) and index in original string
            int i = 0;
            // Keys are positions in the processed text and values are positions in textToSpeak.
            indexMap = new Dictionary<int, int>();

            string currentLine = "";
            // Greedy: it removes everything from the first backslash to the last one on the line,
            // so "Hi.\a\ \b\" becomes "Hi. " and then "Hi." after trimming.
            Regex findTags = new Regex(@"\\.*\\");

            for (int j = 0; j < textToSpeak.Length; ++j)
            {
                // Each input character is mapped at the processed position it lands on before any
                // extra period is inserted.
                indexMap.Add(i, j);

                //New line detected
                if (textToSpeak[j] == '\n')
                {
                    // Tag removal works on a copy used only for the period test; the line appended
                    // keeps its tags and spacing.
                    string trimmedLine = currentLine.Trim();

                    if (useTaggedText)
                    {
                        trimmedLine = findTags.Replace(trimmedLine, "");
                    }
                    
                    //Check if the line is a text and not empty
                    if (!trimmedLine.EndsWith("."))
                    {
                        //Add period to detect heading
                        if (trimmedLine.Length > 0)
                        {
                            // The added period and the newline after it both map back to the
                            // original '\n' at j.
                            currentLine += ".";
                            ++i;
                            indexMap.Add(i, j);
                        }

                        result.Append(currentLine);
                        result.Append('\n');
                        ++i;
                    }
                    else
                    {
                        // Lines already ending in a period are copied as-is with their newline.
                        result.Append(currentLine);
                        result.Append('\n');
                        ++i;
                    }

                    currentLine = "";
                }
                //For the last character in the input string, add '\n'
                else if (j == textToSpeak.Length - 1)
                {
                    // The last character is appended with an extra '\n' that has no map entry; if
                    // the input ends in '\n', the newline branch handles it instead and no extra
                    // is added.
                    result.Append(currentLine);
                    result.Append(textToSpeak[j]);
                    result.Append('\n');
                    ++i;
                }
                else
                {
                    // Characters build up in currentLine and reach the result only when a newline
                    // or the last character is reached.
                    currentLine += textToSpeak[j];
                    ++i;
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Resume speech output.
        /// </summary>
        internal SCError Resume()
        {
            // Engine failures are reported as SC_SPEAKERROR, the same code Speak uses.
            BabTtsError resumeError = m_tts.Resume();
            if (SCError.isTtsError(resumeError))
            {
                return new SCError(SCErrorEnum.SC_SPEAKERROR, resumeError.ToString());
            }
            return new SCError(SCErrorEnum.SC_NOERROR, "");
        }

        /// <summary>
        /// Pauses the current asynchronous speech; failures are reported as SC_SPEAKERROR.
        /// </summary>
        internal SCError Pause()
        {
            BabTtsError pauseError = m_tts.Pause();
            if (SCError.isTtsError(pauseError))
            {
                return new SCError(SCErrorEnum.SC_SPEAKERROR, pauseError.ToString());
            }
            return new SCError(SCErrorEnum.SC_NOERROR, "");
        }

        /// <summary>
        /// Failures carry the engine error name plus "(Close)", the same form ChangeVoice uses.
        /// </summary>
        internal SCError CloseEngine()
        {
            BabTtsError closeError = m_tts.Close();
            if (SCError.isTtsError(closeError))
            {
                return new SCError(SCErrorEnum.SC_BABTTSERROR, closeError.ToString() + "(Close)");
            }
            return new SCError(SCErrorEnum.SC_NOERROR, "");
        }

        /// <summary>
        /// Reset failures are reported as SC_BABTTSERROR with the engine error name.
        /// </summary>
        internal SCError Reset()
        {
            BabTtsError resetError = m_tts.Reset();
            if (SCError.isTtsError(resetError))
            {
                return new SCError(SCErrorEnum.SC_BABTTSERROR, resetError.ToString());
            }
            return new SCError(SCErrorEnum.SC_NOERROR, "");
        }

        /// <summary>
        /// Set new velocity.
        /// </summary>
        /// <param name="newValue">New value in percents: [100, 200]</param>
        internal void SetNewVelocity(int newValue)
        {
            // The stored value and the engine are updated together, and the int is cast to UInt16
            // for the engine.
            m_currentVelocity = newValue;
            m_tts.Speed = ((UInt16)newValue);
        }

        internal void Stopped()
        {
            // Clears the mapping left from the last Speak once playback has stopped.
            m_indexMap = new Dictionary<int, int>();
        }

        internal SCError ReloadVoice()
        {
            // Runs the full close, re-create and open cycle for the current voice, which also
            // resets the velocity to the voice's speed.
            return ChangeVoice(m_currentVoiceName);
        }

        private string GetRandomString()
        {
            int randomNumber = m_random.Next(100);
            return randomNumber.ToString();
        }

    }

}
