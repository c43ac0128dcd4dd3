/*
 * Stores and removes JSON-serialized session contexts through McsSessionSerializeDao, keyed by a
 * user token that this class generates. insertSerializedSessionToDatabaseAndGetUserToken builds
 * the token from the context's UserId plus random hex, serializes the whole SessionContext to
 * JSON, and saves it through insertMcsSessionSerializeDto. The update and delete methods pass
 * straight to the DAO. Every public method logs entry and exit at debug level, logs failures as
 * fatal, and rethrows them wrapped in a new Exception that keeps the original as its inner
 * exception.
 */
using System;
using System.Security.Cryptography;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{

    public class McsSessionSerializeCommandService : IMcsSessionSerializeCommandService
    {
        private readonly McsSessionSerializeDao _McsSessionSerializeDao;
        private AppLogger logger = new AppLogger(typeof(McsSessionSerializeCommandService));

        public McsSessionSerializeCommandService(McsSessionSerializeDao mcsSessionSerializeDao)
        {
            _McsSessionSerializeDao = mcsSessionSerializeDao;
        }

        /// <summary>
        /// This method will insert the serialized session to database
        /// </summary>
        /// <param name="mcsSessionSerializeDto">Data Transfer object of
        /// type mcsSerializedSessionDto</param>
        public void insertMcsSessionSerializeDto(McsSessionSerializeDto mcsSessionSerializeDto)
        {
            logger.debug("Entering McsSessionSerializeServiceImpl.insertMcsSessionSerializeDto()");
            // Any DAO failure is logged with its full ToString and rethrown with a prefixed
            // message and the original as inner exception, so callers see one exception type; the
            // exit log line runs only when the insert succeeds.
            try
            {
                _McsSessionSerializeDao.insertMcsSessionSerializeDto(mcsSessionSerializeDto);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in McsSessionSerializeServiceImpl.insertMcsSessionSerializeDto():"+exception);
                throw new Exception("Exception in McsSessionSerializeServiceImpl.insertMcsSessionSerializeDto():" + exception.Message, exception);
            }
            logger.debug("Exiting McsSessionSerializeServiceImpl.insertMcsSessionSerializeDto()");
        }

        /// <summary>
        /// This method will update the serialized session to database
        /// </summary>
        /// <param name="mcsSessionSerializeDto">Data Transfer object of
        /// type mcsSerializedSessionDto</param>
        public void updateMcsSessionSerializeDto(McsSessionSerializeDto mcsSessionSerializeDto)
        {
            logger.debug("Entering McsSessionSerializeServiceImpl.updateMcsSessionSerializeDto()");
            try
            {
                _McsSessionSerializeDao.updateMcsSessionSerializeDto(mcsSessionSerializeDto);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in McsSessionSerializeServiceImpl.updateMcsSessionSerializeDto():" + exception);
                throw new Exception("Exception in McsSessionSerializeServiceImpl.updateMcsSessionSerializeDto():" + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting McsSessionSerializeServiceImpl.updateMcsSessionSerializeDto()");
        }

        /// <summary>
        /// This method will delete the serialized session
        /// </summary>
        /// <param name="UserToken">string of type userToken</param>
        public void deleteMcsSessionSerializeDto(string UserToken)
        {
            logger.debug("Entering McsSessionSerializeServiceImpl.deleteMcsSessionSerializeDto()");
            try
            {
                // Deletes by the token string alone, the same form of value that
                // insertSerializedSessionToDatabaseAndGetUserToken writes into UserToken.
                _McsSessionSerializeDao.deleteMcsSessionSerializeDto(UserToken);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in McsSessionSerializeServiceImpl.deleteMcsSessionSerializeDto():" + exception);
                throw new Exception("Exception in McsSessionSerializeServiceImpl.deleteMcsSessionSerializeDto():" + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting McsSessionSerializeServiceImpl.deleteMcsSessionSerializeDto()");
        }

        /// <summary>
        /// This method will insert the serialized session to database and fetch the unique userToken
        /// </summary>
        /// <param name="context">context of type SessionContext</param>
        public string insertSerializedSessionToDatabaseAndGetUserToken(SessionContext context)
        {
            logger.debug("Entering McsSessionSerializeServiceImpl.insertSerializedSessionToDatabaseAndGetUserToken()");
            // Starts empty but is only returned after a successful insert, because every failure
            // path rethrows.
            string userToken = string.Empty;
            try
            {
                // Seven bytes from the cryptographic generator become fourteen hexadecimal
                // characters in the token; the generator is disposed as soon as the bytes are
                // filled.
                byte[] tokenBytes = new byte[7];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(tokenBytes);
                }
                // BitConverter.ToString gives uppercase pairs joined by dashes, which are
                // stripped; for example UserId "U1" with bytes 0A 1B 2C 3D 4E 5F 60 gives
                // "U10A1B2C3D4E5F60".
                userToken = context.UserId + BitConverter.ToString(tokenBytes).Replace("-", string.Empty);
                // The entire context is stored as JSON, and the timestamp is local server time
                // from DateTime.Now.
                McsSessionSerializeDto mcsSessionSerializeDto = new McsSessionSerializeDto
                {
                    Session = SerializationUtil.JsonSerializeObject<SessionContext>(context),
                    UserToken = userToken,
                    LastUpdTs = DateTime.Now
                };
                // Goes through the public insert method, so a DAO failure is wrapped once there
                // and again by the catch below, giving two nested prefixed exceptions.
                insertMcsSessionSerializeDto(mcsSessionSerializeDto);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in McsSessionSerializeServiceImpl.insertSerializedSessionToDatabaseAndGetUserToken():" + exception);
                throw new Exception("Exception in McsSessionSerializeServiceImpl.insertSerializedSessionToDatabaseAndGetUserToken():" + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting McsSessionSerializeServiceImpl.insertSerializedSessionToDatabaseAndGetUserToken()");
            return userToken;
        }

    }
}
