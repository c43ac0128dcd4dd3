/*
 * Stores a user's session context in the database under a random token, and reads or deletes it by
 * that token. insertSerializedSessionToDatabaseAndGetUserToken builds the token, serializes the
 * context to JSON and inserts it through insertMcsSessionSerializeDto. The token it returns is the
 * key later passed to getMcsSessionSerializeDto or deleteMcsSessionSerializeDto. Each DAO call
 * goes through GenDaoFactory and is logged on entry and exit; on failure it is logged at fatal and
 * rethrown as an Exception wrapping the original.
 */
using System;
using System.Security.Cryptography;
using GenDataLayer.Dao;
using GenUtil.Dto;
using GenUtil.Util;

namespace GenServiceLayer.service.Impl
{
    public class McsSessionSerializeServiceImpl : McsSessionSerializeService
    {
        private AppLogger logger = new AppLogger(typeof(McsSessionSerializeServiceImpl));

        public void insertMcsSessionSerializeDto(McsSessionSerializeDto mcsSessionSerializeDto)
        {

            logger.debug("Entering McsSessionSerializeServiceImpl.insertMcsSessionSerializeDto()");

            try
            {

                GenDaoFactory.getMcsSessionSerializeDao().insertMcsSessionSerializeDto(mcsSessionSerializeDto);

            }

            catch (Exception e)
            {

                logger.fatal("Exception in McsSessionSerializeServiceImpl.insertMcsSessionSerializeDto():" + e);

                throw new Exception("Exception in McsSessionSerializeServiceImpl.insertMcsSessionSerializeDto():" + e.Message, e);

            }

            logger.debug("Exiting McsSessionSerializeServiceImpl.insertMcsSessionSerializeDto()");
        }

        /// <summary>
        /// Returns the stored row for the token as the DAO gives it. Turning Session back into a
        /// SessionContext is left to the caller.
        /// </summary>
        public McsSessionSerializeDto getMcsSessionSerializeDto(string UserToken)
        {

            logger.debug("Entering McsSessionSerializeServiceImpl.getMcsSessionSerializeDto()");

            McsSessionSerializeDto mcsSessionSerializeDto = null;

            try
            {

                mcsSessionSerializeDto = GenDaoFactory.getMcsSessionSerializeDao().getMcsSessionSerializeDto(UserToken);
                
            }

            catch (Exception e)
            {

                logger.fatal("Exception in McsSessionSerializeServiceImpl.getMcsSessionSerializeDto():" + e);

                throw new Exception("Exception in McsSessionSerializeServiceImpl.getMcsSessionSerializeDto():" + e.Message, e);

            }

            logger.debug("Exiting McsSessionSerializeServiceImpl.getMcsSessionSerializeDto()");

            return mcsSessionSerializeDto;

        }


        public void deleteMcsSessionSerializeDto(string UserToken)
        {

            logger.debug("Entering McsSessionSerializeServiceImpl.deleteMcsSessionSerializeDto()");

            try
            {

                GenDaoFactory.getMcsSessionSerializeDao().deleteMcsSessionSerializeDto(UserToken);

            }

            catch (Exception e)
            {

                logger.fatal("Exception in McsSessionSerializeServiceImpl.deleteMcsSessionSerializeDto():" + e);

                throw new Exception("Exception in McsSessionSerializeServiceImpl.deleteMcsSessionSerializeDto():" + e.Message, e);

            }

            logger.debug("Exiting McsSessionSerializeServiceImpl.deleteMcsSessionSerializeDto()");

        }

        public string insertSerializedSessionToDatabaseAndGetUserToken(SessionContext context)
        {
            logger.debug("Entering McsSessionSerializeServiceImpl.insertSerializedSessionToDatabaseAndGetUserToken()");

            string userToken = string.Empty;

            try
            {
                // Seven bytes from the cryptographic generator give 56 random bits per token.
                byte[] tokenBytes = new byte[7];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(tokenBytes);
                }
                // BitConverter writes each byte as two uppercase hex digits joined by dashes;
                // removing the dashes leaves 14 characters appended to the user ID. For example,
                // user u1 with bytes 01 through 07 gives u101020304050607.
                userToken =  context.UserId + BitConverter.ToString(tokenBytes).Replace("-", string.Empty);

                McsSessionSerializeDto mcsSessionSerializeDto = new McsSessionSerializeDto();
                // The whole SessionContext is stored as JSON in the Session field, keyed by the
                // new token.
                mcsSessionSerializeDto.Session = SerializationUtil.JsonSerializeObject<SessionContext>(context);
                mcsSessionSerializeDto.UserToken = userToken;

                // A failure here is already wrapped once by insertMcsSessionSerializeDto, so the
                // caller sees a doubly wrapped exception carrying both messages.
                insertMcsSessionSerializeDto(mcsSessionSerializeDto);

            }

            catch (Exception e)
            {

                logger.fatal("Exception in McsSessionSerializeServiceImpl.insertSerializedSessionToDatabaseAndGetUserToken():" + e);

                throw new Exception("Exception in McsSessionSerializeServiceImpl.insertSerializedSessionToDatabaseAndGetUserToken():" + e.Message, e);

            }

            logger.debug("Exiting McsSessionSerializeServiceImpl.insertSerializedSessionToDatabaseAndGetUserToken()");

            // Returned only after the insert succeeds; on any failure the method throws, so the
            // caller never receives a token without a stored session.
            return userToken;

        }

    }
}
