// STAND-IN: a small SMPP 3.4 SMSC for the 003 tests and example, not a real SMS centre.
// The protocol work is done by the npm package `smpp`; this file only plays the SMSC's part.
// Usage: node smsc.js PORT [PASSWORD] [OWN_NUMBER]   (defaults: secret, 12345)
// It listens on 127.0.0.1, accepts any system_id with PASSWORD, answers submit_sm, submit_multi and
// data_sm with a fresh message id, sends a delivery receipt when one is asked for, sends a message
// addressed to OWN_NUMBER back to its sender as a deliver_sm, and answers query_sm and cancel_sm
// from the state it keeps for each id. Unknown commands get a generic_nack.
'use strict';
const smpp = require('smpp');

const port = Number(process.argv[2]);
const password = process.argv[3] || 'secret';
const ownNumber = process.argv[4] || '12345';
const messages = new Map();
let nextId = 1;

function smscTime(date) {
	const two = n => String(n).padStart(2, '0');
	return two(date.getFullYear() % 100) + two(date.getMonth() + 1) + two(date.getDate()) +
		two(date.getHours()) + two(date.getMinutes());
}

// The UDH elements the package split out, joined back into one header with its length octet.
function rawUdh(udh) {
	if (!udh || !udh.length) return null;
	const elements = Buffer.concat(udh);
	return Buffer.concat([Buffer.from([elements.length]), elements]);
}

function accept(session, pdu, destinations) {
	const id = String(nextId++);
	const submitted = new Date();
	const record = { state: smpp.consts.MESSAGE_STATE.ENROUTE, submitted, done: null };
	messages.set(id, record);
	session.send(pdu.response({ message_id: id }));
	if (pdu.registered_delivery & 1) {
		record.state = smpp.consts.MESSAGE_STATE.DELIVERED;
		record.done = new Date();
		session.send(new smpp.PDU('deliver_sm', {
			source_addr: destinations[0], destination_addr: pdu.source_addr,
			esm_class: smpp.consts.ESM_CLASS.MC_DELIVERY_RECEIPT, data_coding: 0,
			short_message: 'id:' + id + ' sub:001 dlvrd:001 submit date:' + smscTime(submitted) +
				' done date:' + smscTime(record.done) + ' stat:DELIVRD err:000 text:',
		}));
	}
	if (destinations.includes(ownNumber)) {
		const content = pdu.short_message || { message: pdu.message_payload ? pdu.message_payload.message : '' };
		const udh = rawUdh(content.udh);
		session.send(new smpp.PDU('deliver_sm', {
			source_addr_ton: pdu.source_addr_ton, source_addr_npi: pdu.source_addr_npi, source_addr: pdu.source_addr,
			dest_addr_ton: 0, dest_addr_npi: 0, destination_addr: ownNumber,
			esm_class: udh ? smpp.consts.ESM_CLASS.UDH_INDICATOR : 0, data_coding: pdu.data_coding,
			short_message: udh ? { udh, message: content.message } : { message: content.message },
		}));
	}
}

const server = smpp.createServer(session => {
	const handled = new Set();
	function on(command, handler) {
		handled.add(command);
		session.on(command, handler);
	}
	for (const bind of ['bind_transceiver', 'bind_transmitter', 'bind_receiver']) {
		on(bind, pdu => session.send(pdu.response(pdu.password === password
			? { system_id: 'SMSC' } : { command_status: smpp.errors.ESME_RINVPASWD })));
	}
	on('enquire_link', pdu => session.send(pdu.response()));
	// The ESME closes the connection after unbind_resp, as SMPP 3.4 has it.
	on('unbind', pdu => session.send(pdu.response()));
	on('submit_sm', pdu => accept(session, pdu, [pdu.destination_addr]));
	on('data_sm', pdu => accept(session, pdu, [pdu.destination_addr]));
	on('submit_multi', pdu => accept(session, pdu,
		pdu.dest_address.map(d => d.destination_addr || d.dl_name)));
	on('query_sm', pdu => {
		const record = messages.get(pdu.message_id);
		session.send(pdu.response(record
			? { message_id: pdu.message_id, final_date: record.done || '', message_state: record.state, error_code: 0 }
			: { command_status: smpp.errors.ESME_RQUERYFAIL }));
	});
	on('cancel_sm', pdu => {
		const record = messages.get(pdu.message_id);
		const cancellable = record && record.state === smpp.consts.MESSAGE_STATE.ENROUTE;
		if (cancellable) record.state = smpp.consts.MESSAGE_STATE.DELETED;
		session.send(pdu.response(cancellable ? {} : { command_status: smpp.errors.ESME_RCANCELFAIL }));
	});
	session.on('pdu', pdu => {
		if (!pdu.isResponse() && !handled.has(pdu.command)) {
			session.send(new smpp.PDU('generic_nack', {
				sequence_number: pdu.sequence_number, command_status: smpp.errors.ESME_RINVCMDID }));
		}
	});
	session.on('error', () => session.destroy());
});

server.listen(port, '127.0.0.1', () => console.log('SMPP stand-in listening on 127.0.0.1:' + port));
