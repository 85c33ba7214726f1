/*
 * Serves transaction reads and state changes under legacy/Transaction for authenticated callers.
 * Each action builds a new TransactionDB and returns its result directly. Ids come from the route,
 * except in CreateTransaction and InvalidateTransaction, which read JSON bodies.
 */
using System;
using System.Collections.Generic;
using DataAccess;
using Entities.Legacy;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing.Constraints;

namespace WebAPI.Controllers.Legacy
{
    [Authorize]
    [Route("legacy/[controller]")]
    [ApiController]
    public class TransactionController: ControllerBase
    {
        [HttpPost]
        [Route("GetListOfTransactions/{userId}")]
        public ActionResult<List<Transaction>> GetListOfTransactions(int userId)
        {
            TransactionDB transactionDb = new TransactionDB();
            var transaction = transactionDb.GetListOfTransactions(userId);
            return transaction;
        }
        
        [HttpPost]
        [Route("GetTransaction/{transactionId}")]
        public ActionResult<Transaction> GetTransaction(int transactionId)
        {
            TransactionDB transactionDb = new TransactionDB();
            return transactionDb.GetTransaction(transactionId);
        }
        
        [HttpPost]
        [Route("CreateTransaction/")]
        public ActionResult<int?> CreateTransaction([FromBody]Transaction transaction)
        {
            TransactionDB transactionDb = new TransactionDB();
            // A null int? result is sent as 204 No Content under the default formatters.
            return transactionDb.CreateTransaction(transaction);
        }
        
        [HttpPost]
        [Route("InvalidateTransaction/")]
        public ActionResult<bool> InvalidateTransaction([FromBody]Dictionary<string, string> data)
        {
            TransactionDB transactionDb = new TransactionDB();
            // Example: body {"transactionId":"42","reason":"dup"} calls Invalidate(42, "dup"). A
            // missing key throws KeyNotFoundException, a non-numeric id throws FormatException, an
            // id beyond int range throws OverflowException, and a null id converts to 0.
            return transactionDb.Invalidate(
                Convert.ToInt32(data["transactionId"]),data["reason"]);
        }
        
        [HttpPost]
        [Route("ApproveTransaction/{transactionId}")]
        public ActionResult<bool> ApproveTransaction(int transactionId )
        {
            TransactionDB transactionDb = new TransactionDB();
            return transactionDb.Approve(transactionId);
        }

        [HttpPost]
        [Route("GetTransactionFromExternalId/{externalTransactionId}")]
        public ActionResult<Transaction> GetTransactionFromExternalId(string externalTransactionId)
        {
            // The external id binds as a raw string segment, so no int binding check applies
            // before TransactionDB sees it.
            TransactionDB transactionDb = new TransactionDB();
            return transactionDb.GetTransactionFromExternalId(externalTransactionId);
        }
        
    }
}
